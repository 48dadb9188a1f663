using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Models;

namespace ThriftMasterData
{
	public partial class ResearchTree : IResearchTree {
		/// <summary>
		/// Unlocked by the gamer's highest stage or pvp tier reaching UnlockCondition; locked with
		/// no gamer or another unlock type.
		/// </summary>
		public bool IsUnlocked
		{
			get {
				var gamer = DataModelService.GetServerDataModel<IGamer>();
				if (gamer == null) {
					return false;
				}
				if (UnlockType == (int)Const.ResearchUnlockType.Story) {
					return gamer.HighestStage >= UnlockCondition;
				}
				if (UnlockType == (int)Const.ResearchUnlockType.PVP) {
					return gamer.GamerPvp.Tier >= UnlockCondition;
				}
				return false;
			}
		}
	}
}
