/*
 * Serves the rewards of the campaign that is current by server time, picks the rewards for one
 * day, and finds the highest day covered; each call fetches the list afresh from the repository.
 */
using System.Collections.Generic;
using BridaFen.Pulse.Domain.DailyReward.Repositories;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.DailyReward.Services
{
	public class DailyRewardService : IDailyRewardService
	{
		private IDailyRewardRepository _dailyRewardRepository;

		public DailyRewardService(IDailyRewardRepository dailyRewardRepository)
		{
			this._dailyRewardRepository = dailyRewardRepository;
		}

		public List<IDailyBonusReward> GetCurrentDailyRewards()
		{
			var campaign = _dailyRewardRepository.GetCurrentDailyBonusCampaign();
			// When no campaign is running, the result is an empty list, so callers can count and
			// index it without a null check.
			if (campaign == null)
			{
				return new List<IDailyBonusReward>();
			}
			return _dailyRewardRepository.GetCampaignDailyBonusRewards(campaign.CampaignId);
		}

		public List<IReward> GetDailyBonusRewardsByDay(int day)
		{
			var allRewards = GetCurrentDailyRewards();
			var rewardsByDay = new List<IReward>();

			var count = allRewards.Count;
			IDailyBonusReward wantedDayReward = null;

			if (day <= GetLastBonusRewardDay() && day <= count)
			{
				//fast check
				var index = day - 1;

				// Assumes entries sit in day order, so day 3 is at index 2; if not, the scan below
				// finds the entry by its Day field and skips null entries.
				if (index >= 0 && index < count && allRewards[index].Day == day)
				{
					rewardsByDay = allRewards[index].Rewards;
				}
				else
				{
					for(int i = 0; i < count; i++)
					{
						wantedDayReward = allRewards[i];

						if (wantedDayReward == null)
							continue;

						if (wantedDayReward.Day == day)
						{
							rewardsByDay = wantedDayReward.Rewards;
							break;
						}
					}
				}
			}

			return rewardsByDay;
		}

		public int GetLastBonusRewardDay()
		{
			//get last reward day
			var lastDay = 0;
			var dailyRewards = GetCurrentDailyRewards();

			var count = dailyRewards.Count - 1;

			// Keeps the largest Day seen, so an empty list gives 0.
			for (var i = count; i >= 0; i--)
			{
				if (dailyRewards[i].Day > lastDay)
				{
					lastDay = dailyRewards[i].Day;
				}
			}

			return lastDay;
		}
	}
}
