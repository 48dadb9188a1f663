/*
 * Fills the ranked PvP panel from one PvpMainSceneViewData: tier icon and name, the reward object
 * with its quantity, the battles-to-prize text, the points bar and the points still needed for the
 * next tier. Awake blanks every text field so nothing stale shows before Initialize runs.
 * Initialize reads only its parameter and writes each widget once, so calling it again overwrites
 * the earlier values.
 */
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.BankModule.Constants;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Presentation.Views.Prize;
using BridaFen.Pulse.Presentation.Views.Utils;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace BridaFen.Pulse.Presentation.Views.Pvp
{
    public class PvpRankedView : MonoBehaviour
    {
        /// <summary>
        /// Read-only bundle of everything Initialize needs; all seven properties are set once in
        /// the constructor.
        /// </summary>
        public class PvpMainSceneViewData{
            public PvpMainSceneViewData(IPvpTiers tier, UIRewardInfo rewardInfo, int currentPoints, int remaningPoints, int totalPoints, int battlesRemaining, bool isLastTier){
                Tier = tier;
                RewardInfo = rewardInfo;
                CurrentPoints = currentPoints;
                RemainingPoints = remaningPoints;
                TotalPoints = totalPoints;
                BattlesRemaining = battlesRemaining;
                IsLastTier = isLastTier;
            }
            public IPvpTiers Tier { get; private set; }
            public UIRewardInfo RewardInfo { get; private set; }
            public int CurrentPoints { get; private set; }
            public int RemainingPoints { get; private set; }
            public int TotalPoints { get; private set; }
            public int BattlesRemaining { get; private set; }

            public bool IsLastTier { get; private set; }
        }

        [Inject]
        private ILocalizationService _localizationService = null;
        
        [SerializeField]
        private RankingView tierRankingView = null;

        [SerializeField]
        private Text nextTierNumber = null;

        [SerializeField]
        private GameObject nextTierContainer = null;

        [SerializeField]
        private Transform rewardContainer = null;

        [SerializeField]
        private Text rewardCountLabel = null;

        [SerializeField]
        private PvpTierDetailView tierView = null;

        [SerializeField]
        private Text seasonDateText = null;

        [SerializeField]
        private Text nextPrizeText = null;


        private PvpMainSceneViewData data = null;

        private void Awake()
        {
            seasonDateText.text = string.Empty;
            nextPrizeText.text = string.Empty;
            nextTierNumber.text = string.Empty;
            rewardCountLabel.text = string.Empty;
        }

        /// <summary>
        /// Every property of data is dereferenced here, including RewardInfo and its Transform, so
        /// none of them may be null.
        /// </summary>
        public void Initialize(PvpMainSceneViewData data)
        {
            tierView.SetTier(data.Tier);
            // With false, SetParent keeps the reward's local position, rotation and scale, so the
            // object takes its own layout values inside rewardContainer instead of keeping its
            // world placement.
            data.RewardInfo.Transform.SetParent(rewardContainer, false);
            rewardCountLabel.text = "x" + data.RewardInfo.Quantity.ToString();
            nextPrizeText.text = _localizationService.GetStringForKey("loc_pvp_battles_to_prices", new object[] {data.BattlesRemaining});
            nextPrizeText.gameObject.SetActive(data.BattlesRemaining > 0);
            // The bar is first sized to the tier's total points, then filled up to the current
            // points.
            tierRankingView.EnablePoints(data.TotalPoints);
            tierRankingView.TurnOnPoints(data.CurrentPoints);
            // Concatenating with string.Empty turns the int into text, so 12 remaining points
            // shows as "12".
            nextTierNumber.text = string.Empty + data.RemainingPoints;
            // The next-tier counter is hidden on the last tier, where there is no further tier to
            // reach.
            nextTierContainer.SetActive(!data.IsLastTier);
          }

    }



}
