/*
 * Runs the loot drop step of a PvE battle result: after the phase start is done, it plays a drop
 * animation and then opens a reward cut-in popup listing the random drop. Control passes from
 * StartPhaseDone to a coroutine that waits for the animation's logic before pushing the popup. The
 * popup's close callback is what ends the phase on the popup controller, so the phase stays open
 * until the cut-in is dismissed.
 */
using BridaFen.MVP.Popups.Messages;
using System.Collections;
using System.Collections.Generic;

using BridaFen.Pulse.Domain.RewardsModule;
using BridaFen.Pulse.Domain.StageModule;
using BridaFen.Pulse.Domain.StageModule.Constants;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.App.Factories;
using BridaFen.Pulse.Presentation.Popups.BattleResult;
using BridaFen.Pulse.Presentation.Views;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.Presentation.Views.Rewards;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.PopupControllers {
    public class BattleResultDropPhaseController : BattleResultBasePhaseController<BattleResultDropPhaseView> {
        [Inject]
        private ILocalizationService _localizationService;
        [Inject]
        private BattleResultsDropAnimationFactory _battleResultDropAnimationFactory;

        protected override void PreparePvePhase() {
            base.PreparePvePhase();
            battleResultPhaseView.PreparePhase(battleResultPopupController.PopupView);
        }

        protected override void StartPhaseDone() {
            base.StartPhaseDone();
            // The random drop comes from the stage's random drop cut-in event. Its rewards array
            // is captured here and carried through the coroutine to the popup.
            RandomDropCutinStageEvent randomDropCutinStageEvent = battleResultPopupController.GetStageEventContent<RandomDropCutinStageEvent>(StageConstants.StageEventType.RANDOM_DROP_CUTIN);
            IRewardResult[] rewards = randomDropCutinStageEvent.RandomDrop;
            StartCoroutine(ShowResultDropCutIn(rewards));
        }

        private IEnumerator ShowResultDropCutIn(IRewardResult[] rewards) {
            yield return StartCoroutine(PlayLootDropAnimation());
            ShowRewardCutIn(rewards);
        }

        private IEnumerator PlayLootDropAnimation() {
            // The animation is created under the view's anchor and runs as its own coroutine. The
            // loop below checks IsLogicFinished once per frame instead of waiting on that
            // coroutine.
            BattleResultsDropAnimationView lootDropAnimation = _battleResultDropAnimationFactory.Create(battleResultPhaseView.LootDropAnimationAnchor);
            StartCoroutine(lootDropAnimation.PlayAnimation());
            while(!lootDropAnimation.IsLogicFinished) {
                yield return null;
            }
        }

        private void ShowRewardCutIn(IRewardResult[] rewards) {
            string message = _localizationService.GetStringForKey("loc_battle_result_rewards_loot");
            // FinishPhase is deferred to the popup's callback rather than called here, so the next
            // phase starts only once the cut-in closes.
            PopupRequestModel rewardCutinPopup = battleResultPopupController.PopupRequestService.GetRewardCutinPopup("RewardCutinPopup", rewards, message, () => battleResultPopupController.FinishPhase());
            battleResultPopupController.PopupService.Push(rewardCutinPopup, LoadingType.TimeBasedSpinnerOverlay);
        }
    }
}
