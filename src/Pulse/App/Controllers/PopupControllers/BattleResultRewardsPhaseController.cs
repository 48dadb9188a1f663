/*
 * Shows the rewards earned in a battle through a reward cut-in popup. In PvE the Prepare methods
 * take the reward list from the reward cut-in stage event, and in PvP from the gamer's result.
 * Either way the phase is marked to be skipped when the list is empty. StartPhaseDone then pushes
 * the popup, and the popup's close callback finishes the phase.
 */
using BridaFen.MVP.Popups.Messages;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.PvpModule;
using BridaFen.Pulse.Domain.RewardsModule;
using BridaFen.Pulse.Domain.StageModule;
using BridaFen.Pulse.Domain.StageModule.Constants;
using BridaFen.Pulse.App.BattlePrep;
using BridaFen.Pulse.Presentation.Popups.BattleResult;
using BridaFen.Pulse.Presentation.Views;
using BridaFen.Pulse.App.LoadingModule;

using UnityEngine;
using Zenject;
using BridaFen.Pulse.Domain.LocalizationModule.Services;

namespace BridaFen.Pulse.App.Controllers.PopupControllers {
    public class BattleResultRewardsPhaseController : BattleResultBasePhaseController<BattleResultRewardsPhaseView> {
        /// <summary>
        /// Shared between the Prepare methods and StartPhaseDone, so a Prepare method must run
        /// first to set it.
        /// </summary>
        private IRewardDescription[] rewards;

        protected override void PreparePvePhase() {
            base.PreparePvePhase();
            RewardCutinStageEvent rewardCutinStageEvent = battleResultPopupController.GetStageEventContent<RewardCutinStageEvent>(StageConstants.StageEventType.REWARD_CUTIN);
            rewards = rewardCutinStageEvent.Rewards;
            // An empty array sets Skip. For example, zero rewards means no cut-in for this phase.
            Skip = rewards.Length == 0;
            battleResultPhaseView.PreparePhase(battleResultPopupController.PopupView);
        }

        protected override void PreparePvpPhase() {
            base.PreparePvpPhase();
            IPvpEndResult pvpEndResult = battleResultPopupController.GetPvpEndResult();
            IGamer gamer = battleResultPopupController.GamerService.GetCurrentGamer();
            IPvpResultGamer gamerResult = pvpEndResult.GetPvpResultGamer(gamer.Id);
            rewards = gamerResult.Rewards;
            Skip = rewards.Length == 0;
            battleResultPhaseView.PreparePhase(battleResultPopupController.PopupView);
        }

        protected override void StartPhaseDone() {
            base.StartPhaseDone();
            ShowRewardCutIn(rewards);
        }

        private void ShowRewardCutIn(IRewardDescription[] rewards) {
            IPvpSeason season = battleResultPopupController.PvpSeason;
            // Only per-play seasons are passed to the popup; any other season type is replaced
            // with null.
            if (season != null && !season.EventRewardType.Equals(Domain.EventModule.Constants.EventConstants.PvpEventRewardType.PER_PLAY_REWARD)) {
                season = null;
            }

            // No message text is passed. FinishPhase runs only when the cut-in closes.
            PopupRequestModel rewardCutinPopup = battleResultPopupController.PopupRequestService.GetRewardCutinPopup("RewardCutinPopup", rewards, null, season, () => battleResultPopupController.FinishPhase());
            battleResultPopupController.PopupService.Push(rewardCutinPopup, LoadingType.TimeBasedSpinnerOverlay);
        }
    }
}
