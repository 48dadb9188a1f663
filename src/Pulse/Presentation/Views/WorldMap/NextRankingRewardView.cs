/*
 * Shows the reward for the next star ranking a stage can reach at a given difficulty, or hides its
 * root when there is none. Init asks the stage for the next star count and searches upward for the
 * first star level whose reward id resolves. It hands that reward to CreateReward, which swaps in
 * a fresh UIRewardInfo from the factory and places its visual in a container.
 */
using BridaFen.Pulse.App.Factories;
using BridaFen.Pulse.Domain.BankModule.Constants;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.RewardModule.Services;
using BridaFen.Pulse.Presentation.Views.Utils;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace BridaFen.Pulse.Presentation.Views.WorldMap
{
    public class NextRankingRewardView : MonoBehaviour
    {
        [SerializeField] 
        private GameObject root;

        [SerializeField]
        private Transform rewardContainer;
        [SerializeField]
        private Transform cardRewardContainer;
        
        [SerializeField]
        private Text title;
        [SerializeField]
        private Text rewardCount;

        [Inject]
        private IRewardInfoFactory _rewardInfoFactory;

        [Inject]
        private IRewardService _rewardService;

        /// <summary>
        /// The UIRewardInfo currently on screen; it is given back to the factory before a new one
        /// is created.
        /// </summary>
        private UIRewardInfo rewardInfo;
            
        public void Init(IGamerStage stage, long difficulty)
        {
            long nextRankingIndex = stage.GetNextStarsForDifficulty(difficulty);

            // -1 means there is no next ranking, so the panel is hidden.
            if (nextRankingIndex == -1)
            {
                root.SetActive(false);
                return;
            }
            
            var stageInfo = stage.GetStageInfoForDifficulty(difficulty);
            
            long rewardId = 0;
            // This local IReward is separate from the rewardInfo field, which holds the
            // UIRewardInfo built from it.
            var rewardInfo = default(Domain.Models.IReward);
            // Star levels are tried upward until a reward is found or level 3 has been checked.
            // Starting at 2, level 2 is tried, then 3 if 2 has no reward, and the loop ends once
            // the index passes 3.
            while (rewardInfo == null && nextRankingIndex <= 3)
            {
                rewardId = stageInfo.GetRewardIdByStars(nextRankingIndex);
                rewardInfo = _rewardService.GetFirstRewardById(rewardId);
                
                nextRankingIndex++;
            }

            if (rewardInfo == null)
            {
                root.SetActive(false);
                return;
            }
            
            root.SetActive(true);
            CreateReward(rewardInfo);

        }

        private void CreateReward(Domain.Models.IReward reward)
        {
            if (rewardInfo != null)
            {
                _rewardInfoFactory.ReturnObject(rewardInfo);
            }

            rewardInfo = _rewardInfoFactory.Create(reward);

            if(title != null)
                title.text = rewardInfo.Name;
            
            if (rewardCount != null)
            {
                // A quantity of 5 shows as "X5"; a reward with ShowQuantity false leaves the count
                // empty.
                rewardCount.text = rewardInfo.ShowQuantity ? "X" + rewardInfo.Quantity : string.Empty;
            }

            // Cards (character / cardbacks) go to their own container when there is one
            if (cardRewardContainer != null && (rewardInfo.RewardType == BankConstants.ProductType.CHARACTER ||
                                                rewardInfo.RewardType == BankConstants.ProductType.CARDBACK))
            {
                rewardInfo.Transform.SetParent(cardRewardContainer, false);
            }
            else
            {
                rewardInfo.Transform.SetParent(rewardContainer, false);
            }

            // This runs after reparenting, so the reward fits whichever container it landed in.
            rewardInfo.FixRectTransform();
        }
    }
}
