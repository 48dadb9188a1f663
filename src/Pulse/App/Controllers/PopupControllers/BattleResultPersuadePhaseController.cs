/*
 * Runs the persuade step of a PvE battle result. Once the phase start is done, it hands the
 * characters to persuade from the stage complete response to a PersuadeController. That
 * controller's completion callback finishes the phase.
 */
using BridaFen.Pulse.App.Controllers.Persuade;
using BridaFen.Pulse.App.Controllers.PopupControllers;
using BridaFen.Pulse.Presentation.Popups.BattleResult;

using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.PopupControllers {
    public class BattleResultPersuadePhaseController : BattleResultBasePhaseController<BattleResultPersuadePhaseView> {
        [SerializeField]
        private PersuadeController persuadeController;

        protected override void PreparePvePhase() {
            base.PreparePvePhase();
            battleResultPhaseView.PreparePhase(battleResultPopupController.PopupView);
        }

        protected override void StartPhaseDone() {
            base.StartPhaseDone();
            persuadeController.StartPersuade(battleResultPopupController.GetStageCompleteResponse().PersuadeCharacters, () => battleResultPopupController.FinishPhase());
        }

        /// <summary>
        /// Empty override, so the back button does nothing while this phase runs.
        /// </summary>
        public override void HandleBackButton() {
        }
    }
}
