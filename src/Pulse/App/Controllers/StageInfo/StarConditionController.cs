/*
 * Fills one star-condition row: the localized condition text, the star ranking display and at most
 * one reward. The localization key depends on the star number, and some keys take the round number
 * as a format argument. StarConditionsController calls Configure once per star.
 */
using System.Collections.Generic;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.RewardModule.Services;
using BridaFen.Pulse.Presentation.Views;
using BridaFen.Pulse.App.Controllers.Rewards;
using UnityEngine;
using UnityEngine.UI;
using Zenject;


namespace BridaFen.Pulse.App.Controllers.StageInfo
{
    /// <summary>
    /// Controlls single condition for 3 stars mission.
    /// </summary>
    public class StarConditionController : MonoBehaviour
    {
        [SerializeField]
        Text conditionText;
        [SerializeField]
        RankingView rankingView;
        [SerializeField]
        RewardsController rewardsController;

        [Inject]
        private ILocalizationService _localizationService;
        [Inject]
        private IRewardService _rewardService;

        /// <summary>
        /// Configures current Star Condition with passed function.
        /// </summary>
        public void Configure(int starNumber, int roundNumber, long rewardId)
        {
            string key = LocalizationKeys.Stars.ConditionKey(starNumber);
            bool hasKeyArgument = LocalizationKeys.Stars.ConditionHasArgument(starNumber);

            // Whether the round number is passed depends only on the star number, as reported by
            // LocalizationKeys.Stars.
            if (hasKeyArgument)
            {
                conditionText.text = _localizationService.GetStringForKey(key, roundNumber);
            }
            else
            {
                conditionText.text = _localizationService.GetStringForKey(key);
            }

            // This uses Unity's object test, so an unassigned or destroyed view is skipped.
            if (rankingView)
            {
                rankingView.TurnOnAll();
                // All points are turned on first, and then TurnOnPoints is applied with this
                // star's number.
                rankingView.TurnOnPoints(starNumber);
            }

            if (rewardsController)
            {
                List<IReward> rewards = new List<IReward>();
                IReward reward = _rewardService.GetFirstRewardById(rewardId);
                if (reward != null)
                {
                    rewards.Add(reward);
                }
                // rewards holds at most one entry, so this branch means no reward was found for
                // rewardId, and the controller is hidden instead of shown empty.
                if (rewards.Count == 0)
                {
                    rewardsController.gameObject.SetActive(false);
                }
                else
                {
                    // The completion callback is an empty action, so nothing follows reward setup.
                    rewardsController.Initialize(rewards.ToArray(), () => { });
                }
            }
        }
    }
}
