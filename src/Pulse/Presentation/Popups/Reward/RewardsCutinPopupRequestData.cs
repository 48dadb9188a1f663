/*
 * Describes what a reward cut-in popup shows, as one of five kinds of input chosen by which
 * Parameters constructor is called. Each constructor fills only its own arrays, records the kind
 * in PopupDataType and computes IsValid once. The arrays of the other kinds stay null, so readers
 * must branch on PopupDataType first. The title is separate and stays null until SetTitle is
 * called.
 */
using BridaFen.Pulse.Domain.GiftsModule.Interfaces;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.ResearchModule.Constants;
using BridaFen.Pulse.Domain.RewardsModule;

namespace BridaFen.Pulse.Presentation.Popups.Reward
{
    public class RewardsCutinPopupRequestData
    {
        public Parameters parameters;
        #region Constructors

        public RewardsCutinPopupRequestData(Parameters parameters)
        {
            this.parameters = parameters;
        }

        #endregion

        /// <summary>
        /// Names the five kinds, one for each Parameters constructor.
        /// </summary>
        public enum DataType
        {
            REWARD_DESC,
            REWARD_RESULT,
            GIFT,
            REWARD_MODEL,
            RESEARCH_EFFECT
        }

        public class Parameters
        {
            public Parameters(IRewardResult[] rewardResults)
            {
                RewardResults = rewardResults;
                PopupDataType = DataType.REWARD_RESULT;
                IsValid = !CollectionExtensions.IsNullOrEmpty(RewardResults);
            }

            public Parameters(ResearchConstants.EffectType[] researchEffectsType, int[] researchEffectsParams)
            {
                ResearchEffectsType = researchEffectsType;
                ResearchEffectsParams = researchEffectsParams;
                PopupDataType = DataType.RESEARCH_EFFECT;
                // Both arrays must pass the CollectionExtensions check and have equal lengths;
                // three effect types with two params give false.
                IsValid = !CollectionExtensions.IsNullOrEmpty(ResearchEffectsType) && 
                    !CollectionExtensions.IsNullOrEmpty(ResearchEffectsParams) && 
                    ResearchEffectsType.Length == ResearchEffectsParams.Length;
            }

            public Parameters(IRewardDescription[] rewardsDescription, IEventReward pveEventReward, IPvpSeason pvpEventReward)
            {
                RewardsDescription = rewardsDescription;
                PveEventReward = pveEventReward;
                PvpEventReward = pvpEventReward;
                PopupDataType = DataType.REWARD_DESC;
                // Only the description array decides validity; either event reward may be null
                // without making the request invalid.
                IsValid = !CollectionExtensions.IsNullOrEmpty(RewardsDescription);
            }

            public Parameters(IGamerGift[] gifts)
            {
                Gifts = gifts;
                PopupDataType = DataType.GIFT;
                IsValid = !CollectionExtensions.IsNullOrEmpty(Gifts);
            }

            public Parameters(IReward[] rewardsModel)
            {
                RewardsModel = rewardsModel;
                PopupDataType = DataType.REWARD_MODEL;
                IsValid = !CollectionExtensions.IsNullOrEmpty(RewardsModel);
            }

            /// <summary>
            /// The only value that can change after construction, and it plays no part in IsValid.
            /// </summary>
            public void SetTitle(string title)
            {
                Title = title;
            }

            public string Title { get; private set; }
            public IRewardResult[] RewardResults { get; private set; }
            public IRewardDescription[] RewardsDescription { get; private set; }
            public IEventReward PveEventReward { get; private set; }
            public IPvpSeason PvpEventReward { get; private set; }
            public IGamerGift[] Gifts { get; private set; }
            public IReward[] RewardsModel { get; private set; }
            public ResearchConstants.EffectType[] ResearchEffectsType { get; private set; }
            public int[] ResearchEffectsParams { get; private set; }
            public DataType PopupDataType { get; private set; }
            public bool IsValid { get; private set; }
        }
    }
}
