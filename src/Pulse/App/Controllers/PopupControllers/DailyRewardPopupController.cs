/*
 * Fills the daily reward popup with one cell per reward day and shows details for the next
 * featured reward. Initialize captures server time, injects dependencies and loads; Load closes
 * the popup at once when there are no rewards or when the stored claim day is past the last bonus
 * day. The claim day comes from local storage and is cached after the first nonzero read. Clicking
 * a featured cell for the claim day or a later day shows that day's details.
 */
using System;
using System.Collections.Generic;
using BridaFen.Infrastructure.LocalStorage.Services;
using BridaFen.MVP.Popups.Base;
using BridaFen.Pulse.App.Controllers.DailyReward;
using BridaFen.Pulse.App.Factories;
using BridaFen.Pulse.Domain.BankModule.Constants;
using BridaFen.Pulse.Domain.DailyReward.Services;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Presentation.Popups.DailyReward;
using BridaFen.Supernova.Client;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.PopupControllers
{
    public class DailyRewardPopupController : BasePopupController<DailyRewardRequestData>
    {
        [SerializeField]
        private DailyRewardPopupView popupView;

        /// <summary>
        /// Local storage key holding the day whose reward is to be claimed; read by
        /// GetDailyBonusDay.
        /// </summary>
        private const string DayToClaimRewardKey = "dayToClaimRewardKey";

        [Inject]
        private IDailyRewardService _dailyRewardService;

        [Inject]
        private ICharacterService _characterService;

        [Inject]
        private IGamerService _gamerService;

        [Inject]
        private DailyRewardCellFactory _cellFactory;

        [Inject]
        private ILocalStorageService _localStorageService;

        private int nextFeaturedDay;
        private int currentDailyBonusDay;
        /// <summary>
        /// Captured once in Initialize and passed to every detail view update.
        /// </summary>
        private DateTime date;

        public override void Initialize()
        {
            date = ServerTime.CurrentServerTimeUTC;
            // Injection happens before Load because Load uses the injected services.
            this.Inject();
            Load();
        }

        public override void Close()
        {
            base.Close();
        }

        private void Load()
        {
            var lastBonusRewardDay = _dailyRewardService.GetLastBonusRewardDay();
            var dailyBonusDay = GetDailyBonusDay();
            var dailyRewards = _dailyRewardService.GetCurrentDailyRewards();
            // E.g. last bonus day 7 and stored claim day 8 closes the popup without building any
            // cells.
            if (dailyRewards.Count == 0 || dailyBonusDay > lastBonusRewardDay)
            {
                Close();
                return;
            }
            
            InitDailyRewardsList(dailyRewards, dailyBonusDay);
            LoadRewardDetails(nextFeaturedDay);
        }

        private void InitDailyRewardsList(List<IDailyBonusReward> dailyRewards, int dailyBonusDay)
        {
            // Both start at 1000 so the first smaller featured day replaces them; with no featured
            // rewards, details are then requested for day 1000.
            var firstFeaturedDay = 1000;
            nextFeaturedDay = 1000;
            var firstFeaturedDayAfterClaimed = true;

            foreach (var dailyReward in dailyRewards)
            {
                DailyRewardCellController rewardCell;
                if (dailyReward.Rewards.Count > 0)
                {
                    var reward = dailyReward.Rewards[0];
                    if (dailyReward.Featured && dailyReward.Rewards.Count > 0)
                    {
                        // Only days after the claim day count as upcoming. E.g. claim day 5 with
                        // featured days 2, 5 and 7 gives nextFeaturedDay 7; day 5 is treated like
                        // the days already reached.
                        if (dailyReward.Day > dailyBonusDay)
                        {
                            if (dailyReward.Day < nextFeaturedDay)
                            {
                                firstFeaturedDayAfterClaimed = false;
                                nextFeaturedDay = dailyReward.Day;
                            }
                        }
                        else if (dailyReward.Day < firstFeaturedDay)
                        {
                            firstFeaturedDay = dailyReward.Day;
                        }
                    }

                    // A cell gets the day's first reward when it has one; otherwise it is created
                    // without a reward.
                    rewardCell = _cellFactory.Create(dailyBonusDay, dailyReward, OnDailyRewardClick, reward);
                }
                else
                {
                    rewardCell = _cellFactory.Create(dailyBonusDay, dailyReward, OnDailyRewardClick);
                }

                popupView.AddReward(rewardCell.transform);
                rewardCell.UpdateView();
            }

            // With no featured day after the claim day, details fall back to the earliest featured
            // day already reached, e.g. 2 in the example above.
            if (firstFeaturedDayAfterClaimed)
            {
                nextFeaturedDay = firstFeaturedDay;
            }
        }

        private void LoadRewardDetails(int rewardDay)
        {
            var rewards = _dailyRewardService.GetDailyBonusRewardsByDay(rewardDay);
            // Only the first reward of the day is shown; an empty list leaves the view unchanged.
            if (rewards.Count > 0)
            {
                var reward = rewards[0];
                var cardProfileStats = GetCardProfileStats(reward);
                popupView.UpdateView(date, GetDailyBonusDay(), rewardDay, reward, cardProfileStats);
            }
        }

        private int GetDailyBonusDay()
        {
            // Zero means not yet read, so a stored value of 0 is read again on each call.
            if (currentDailyBonusDay != 0)
            {
                return currentDailyBonusDay;
            }

            currentDailyBonusDay = _localStorageService.GetInt(DayToClaimRewardKey);
            return currentDailyBonusDay;
        }

        private ICharacterProfileStats GetCardProfileStats(IReward reward)
        {
            // Character rewards show that character at max level; other reward types pass null.
            if (reward != null && reward.ProductTypeEnum == BankConstants.ProductType.CHARACTER)
            {
                var cardProfileStats = _characterService.GetMaxLevelCharacter(reward.ProductId);
                return cardProfileStats;
            }

            return null;
        }

        private void OnDailyRewardClick(IDailyBonusReward dailyBonusReward)
        {
            var dailyBonusDay = GetDailyBonusDay();
            // Days before the claim day and non-featured days do not change the details.
            if (dailyBonusDay <= dailyBonusReward.Day && dailyBonusReward.Featured)
            {
                LoadRewardDetails(dailyBonusReward.Day);
            }
        }
    }
}
