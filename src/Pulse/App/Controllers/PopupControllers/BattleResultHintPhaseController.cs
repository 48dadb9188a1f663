/*
 * Shows a gameplay hint as the last step of the battle result and offers the buttons that decide
 * what happens after the popup closes. PvE and PvP preparation each switch on their own button
 * set, then hide the popup's generic finish button and load the battle result hint. A button
 * handler stores the final action on the popup controller before finishing the phase.
 */
using BridaFen.Pulse.Domain.HintModule.Services;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.PvpModule;
using BridaFen.Pulse.Domain.StageModule;
using BridaFen.Pulse.Domain.StageModule.Constants;
using BridaFen.Pulse.App.BattlePrep;
using BridaFen.Pulse.Presentation.Popups.BattleResult;
using BridaFen.Pulse.Presentation.Views;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.PopupControllers {
    public class BattleResultHintPhaseController : BattleResultBasePhaseController<BattleResultHintPhaseView> {
        [Inject]
        private ILocalizationService _localizationService;
        [Inject]
        private IHintService _hintService;

        [SerializeField]
        private GameObject pvpButtons;

        [SerializeField]
        private GameObject pveButtons;

        /// <summary>
        /// Set in SetHint from the hint service's battle result hint.
        /// </summary>
        private ILoadingTips hint;

        protected override void PreparePvePhase() {
            base.PreparePvePhase();
            pvpButtons.SetActive(false);
            pveButtons.SetActive(true);
            SetHint();
        }

        protected override void PreparePvpPhase() {
            base.PreparePvpPhase();
            pvpButtons.SetActive(true);
            pveButtons.SetActive(false);
            SetHint();
        }

        private void SetHint() {
            // The generic finish button is hidden because this phase ends through its own buttons.
            battleResultPopupController.PopupView.SetFinishPhaseButtonActive(false);
            hint = _hintService.BattleResultHint;
            // The hint's link type is stored on the popup controller next to the message shown in
            // the view.
            battleResultPopupController.SetHintActionType(hint.PopupButtonLinkTypeEnum);
            battleResultPhaseView.PreparePhase(_localizationService.GetStringForKey(hint.MessageLK), _localizationService.GetStringForKey(hint.MessageLK));
        }

        public override bool SetFinalState() {
            if(!Loaded) {
                return false;
            }
            // Once loaded there is no view state to settle here, so the final state succeeds.
            return true;
        }

        protected override void StartPhaseDone() {
            base.StartPhaseDone();
        }

        public void Finish(ActionsAfterResultPopup actionType) {
            // The action is stored before FinishPhase so the popup controller already has it when
            // the phase ends.
            battleResultPopupController.SetFinalActionType(actionType);
            battleResultPopupController.FinishPhase();
        }

        public void GoToMap() {
            Finish(ActionsAfterResultPopup.GoToMap);
        }

        public void Reply() {
            Finish(ActionsAfterResultPopup.Replay);
        }

        public void GoToHint() {

        }
    }
}
