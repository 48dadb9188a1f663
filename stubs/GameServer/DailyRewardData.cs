// Stand-in for the game server and CDN: the login bonus campaign, a reward for each of its seven days.
using System.Collections.Generic;
using System.Linq;
using ThriftMasterData;

namespace Pulse.GameServer
{
	public static partial class MasterDataBuilder
	{
		public const long DailyBonusCampaignId = 1;

		static void DailyRewardData(MasterData data, Dictionary<string, LocalizeText> texts)
		{
			data.DailyBonusCampaign = new List<DailyBonusCampaign> { new DailyBonusCampaign(DailyBonusCampaignId, "login", "default", StartTime, EndTime) };
			// Gold on days 1 to 6, gems on the featured day 7.
			data.DailyBonusReward = Enumerable.Range(1, 7).Select(day => new DailyBonusReward(day, DailyBonusCampaignId, day, 24000 + day, day == 7)).ToList();
			data.Reward = data.Reward ?? new List<Reward>();
			data.Reward.AddRange(Enumerable.Range(1, 7).Select(day => day == 7 ? new Reward(24000 + day, ItemProductType, GemItemId, 10, false) : new Reward(24000 + day, ItemProductType, GoldItemId, 100 * day, false)));
		}
	}
}
