/*
 * Casts the int Type to TutorialConditionType without checking that it names a defined member.
 */
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.TutorialModule.Enums;

namespace ThriftMasterData
{
	public partial class TutorialCondition : ITutorialCondition {
		public TutorialConditionType TypeEnum
		{
			get { return (TutorialConditionType)Type; }
		}
	}
}
