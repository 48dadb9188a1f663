/*
 * Fills a rewards controller from a cut-in request and routes the back button to skipping the
 * reward. Initialize sets the title first, then calls one of several Initialize overloads chosen
 * by PopupDataType, handing each one this popup's Close as its callback.
 */
using BridaFen.MVP.Popups.Base;
using BridaFen.Pulse.App.Controllers.Rewards;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Presentation.Popups.Reward;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.PopupControllers
{
    public class RewardCutinPopupController : BasePopupController<RewardsCutinPopupRequestData>
    {
        [SerializeField]
        private RewardsController rewardsController;

		public override void Initialize()
		{
			// A null or empty title leaves the rewards controller's title as it was.
			if (!string.IsNullOrEmpty(_modelData.parameters.Title))
			{
				rewardsController.SetTitle(_modelData.parameters.Title);
			}
			
			// A data type with no case here leaves the rewards controller uninitialized.
			switch (_modelData.parameters.PopupDataType)
            {
                case RewardsCutinPopupRequestData.DataType.GIFT:
                    rewardsController.Initialize(_modelData.parameters.Gifts, Close);
                    break;
                case RewardsCutinPopupRequestData.DataType.REWARD_DESC:
                    // REWARD_DESC is the only case that also passes the PvE and PvP event rewards
                    // along with the description.
                    rewardsController.Initialize(_modelData.parameters.RewardsDescription, _modelData.parameters.PveEventReward, _modelData.parameters.PvpEventReward, Close);
                    break;
                case RewardsCutinPopupRequestData.DataType.REWARD_RESULT:
                    rewardsController.Initialize(_modelData.parameters.RewardResults, Close);
                    break;
                case RewardsCutinPopupRequestData.DataType.REWARD_MODEL:
                    rewardsController.Initialize(_modelData.parameters.RewardsModel, Close);
                    break;
                case RewardsCutinPopupRequestData.DataType.RESEARCH_EFFECT:
                    rewardsController.Initialize(_modelData.parameters.ResearchEffectsType, _modelData.parameters.ResearchEffectsParams, Close);
                    break;
            }
        }

        public override void HandleBackButton(out bool handled)
        {
            // The back press is marked as consumed, so it skips the reward animation instead of
            // closing the popup.
            handled = true;
            rewardsController.SkipReward();
        }
    }
}
