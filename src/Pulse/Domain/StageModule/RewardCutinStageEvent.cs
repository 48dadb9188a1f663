/*
 * Holds the reward list for a reward cut-in and derives gold and XP items from it. Gold and Xp
 * search the rewards on every read. Each decodes the payload of the first matching entry as a
 * ClearStageItem.
 */
using Newtonsoft.Json;
using BridaFen.Pulse.Domain.RewardsModule;
using BridaFen.Pulse.Domain.RewardsModule.Constants;

namespace BridaFen.Pulse.Domain.StageModule
{
    public class RewardCutinStageEvent : IRewardCutinStageEvent
    {
        public RewardCutinStageEvent()
        {
        }

        public IRewardDescription[] Rewards { get; set; }

        [JsonProperty("rewards")]
        protected RewardDescription[] rewards
        {
            get { return Rewards.CastToArray<RewardDescription, IRewardDescription>(); }
            set { Rewards = value.CastToArray<IRewardDescription, RewardDescription>(); }
        }

        public virtual IClearStageItem Gold
        {
            get { return GetClearStageItem(RewardsConstants.RewardType.GOLD); }
            // Assignments to Gold are dropped, so in this class the getter reports only what the
            // rewards array holds.
            set { }
        }

        public IClearStageItem Xp {
            get { return GetClearStageItem(RewardsConstants.RewardType.XP); }
        }

        /// <summary>
        /// Scans the protected rewards wrapper and stops at the first entry of the requested type.
        /// With no match it returns null; for example, asking for XP when the rewards hold only
        /// gold yields null.
        /// </summary>
        private IClearStageItem GetClearStageItem(RewardsConstants.RewardType rewardType)
        {
            IClearStageItem item = null;
            for (int i = 0; i < rewards.Length; i++)
            {
                if (rewards[i].RewardType == rewardType)
                {
                    item = rewards[i].GetPayload<ClearStageItem>();
                    break;
                }
            }
            return item;
        }
    }
}
