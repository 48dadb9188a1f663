// Stand-in for the game server and CDN: the login bonus, given at the first login of each day.
using System.Linq;
using BridaFen.Pulse.Domain.BankModule.Constants;
using BridaFen.Pulse.Domain.Networking.Requests;
using Newtonsoft.Json.Linq;

namespace Pulse.GameServer
{
	public partial class GameServer
	{
		void DailyRewardEndpoints()
		{
			string login = Route(new LoginRequest().Path);
			var answerLogin = endpoints[login];
			endpoints[login] = (token, gamer, body) =>
			{
				GiveDailyBonus(gamer);
				return answerLogin(token, gamer, body);
			};
		}

		// A refresh gives the bonus of a day that began since the last one, and answers the
		// campaign's day the gamer is on; the day has changed for the first answer after a bonus.
		static JObject DailyBonusOnRefresh(GamerState gamer)
		{
			GiveDailyBonus(gamer);
			var claims = new JArray();
			if (gamer.DailyBonusDay > 0)
			{
				claims.Add(new JObject { ["hasDayChanged"] = gamer.DailyBonusToldDay < gamer.DailyBonusLastClaimDay, ["campaignId"] = MasterDataBuilder.DailyBonusCampaignId, ["days"] = new JArray(gamer.DailyBonusDay) });
				gamer.DailyBonusToldDay = gamer.DailyBonusLastClaimDay;
			}
			return new JObject { ["claim"] = claims, ["gifts"] = new JArray() };
		}

		// The next day of the campaign, once a day, from day 1 again after its last day.
		static void GiveDailyBonus(GamerState gamer)
		{
			int today = Now() / 86400;
			if (gamer.DailyBonusLastClaimDay >= today || MasterDataBuilder.Tables.DailyBonusReward.Count == 0)
			{
				return;
			}
			int lastDay = MasterDataBuilder.Tables.DailyBonusReward.Max(r => r.Day);
			gamer.DailyBonusDay = gamer.DailyBonusDay % lastDay + 1;
			gamer.DailyBonusLastClaimDay = today;
			if (gamer.DailyBonusStartAt == 0)
			{
				gamer.DailyBonusStartAt = Now();
			}
			foreach (var day in MasterDataBuilder.Tables.DailyBonusReward.Where(r => r.Day == gamer.DailyBonusDay))
			{
				foreach (var reward in MasterDataBuilder.Tables.Reward.Where(r => r.RewardId == day.RewardId))
				{
					gamer.Grant((BankConstants.ProductType)reward.ProductType, reward.ProductId, reward.Quantity);
				}
			}
		}
	}

	public partial class GamerState
	{
		public int DailyBonusDay;
		public int DailyBonusStartAt;
		public int DailyBonusLastClaimDay;
		public int DailyBonusToldDay;

		JObject DailyBonusesJson()
		{
			if (DailyBonusDay == 0)
			{
				return new JObject();
			}
			return new JObject { [MasterDataBuilder.DailyBonusCampaignId.ToString()] = new JObject { ["day"] = DailyBonusDay, ["startAt"] = DailyBonusStartAt, ["lastClaimDay"] = DailyBonusLastClaimDay } };
		}
	}
}
