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
			// The popup's date and its featured day.
			for (int month = 1; month <= 12; month++)
			{
				Text(texts, "loc_month_" + month, System.Globalization.CultureInfo.InvariantCulture.DateTimeFormat.GetMonthName(month));
			}
			Text(texts, "loc_login_bonus_day_bonus", "Day {0} bonus", "Bonus del día {0}", "Bonus du jour {0}");
			Text(texts, "loc_login_bonus_remaining_days", "{0} days left", "Faltan {0} días", "Encore {0} jours");
			data.Reward = data.Reward ?? new List<Reward>();
			data.Reward.AddRange(Enumerable.Range(1, 7).Select(day => day == 7
				? new Reward(24000 + day, ItemProductType, GemItemId, 10, false) { DescLK = Text(texts, "loc_reward_" + (24000 + day), "10 gems") }
				: new Reward(24000 + day, ItemProductType, GoldItemId, 100 * day, false) { DescLK = Text(texts, "loc_reward_" + (24000 + day), 100 * day + " gold") }));
		}
	}
}
