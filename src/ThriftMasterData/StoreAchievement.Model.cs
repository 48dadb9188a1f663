/*
 * Exposes AchievementType cast to Const.StoneAchievementEnum, with no check that the value names a
 * member.
 */
using BridaFen.Pulse.Domain.Models;

namespace ThriftMasterData
{
	public partial class StoreAchievement : IStoreAchievement {
		public Const.StoneAchievementEnum AchievementTypeEnum
		{
			get { return (Const.StoneAchievementEnum)AchievementType; }
		}
	}
}
