/*
 * A tutorial condition that is always satisfied, reporting the AlwaysTrue type.
 */
using BridaFen.Pulse.Domain.TutorialModule.Enums;

namespace BridaFen.Pulse.App.Controllers.Tutorial.Conditions
{
	public class AlwaysTrueConditionController : BaseTutorialConditionController
	{
		public override TutorialConditionType Type => TutorialConditionType.AlwaysTrue;
		public override bool ConditionMet => true;
	}
}
