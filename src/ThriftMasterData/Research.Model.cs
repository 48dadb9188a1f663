/*
 * Adds EffectTypeEnum, a typed view of the stored EffectType integer; the cast does no range
 * check.
 */
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.ResearchModule.Constants;

namespace ThriftMasterData
{
	public partial class Research : IResearch {
		public ResearchConstants.EffectType EffectTypeEnum
		{
			get { return (ResearchConstants.EffectType)EffectType; }
		}
	}
}
