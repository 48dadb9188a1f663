/*
 * Shows the guild war point change for the current gamer after a PvP battle. PreparePvpPhase reads
 * the win flag and the gamer's Ep entry from the PvP end result. It passes the multiplier, the
 * base amount, the old and new totals and the winner base amount to the view. SetFinalState and
 * StartPhaseDone forward to the view, and Finish lets the view's UI close the phase.
 */
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.PvpModule;
using BridaFen.Pulse.Domain.RewardsModule;
using BridaFen.Pulse.Domain.StageModule;
using BridaFen.Pulse.Domain.StageModule.Constants;
using BridaFen.Pulse.App.BattlePrep;
using BridaFen.Pulse.Presentation.Popups.BattleResult;
using BridaFen.Pulse.Presentation.Views;

using UnityEngine;
using Zenject;
using BridaFen.Pulse.Domain.LocalizationModule.Services;

namespace BridaFen.Pulse.App.Controllers.PopupControllers {
    public class BattleResultGuildWarRewardPhaseController : BattleResultBasePhaseController<BattleResultGuildWarRewardPhaseView> {
        protected override void PreparePvpPhase() {
            base.PreparePvpPhase();
            bool win = battleResultPopupController.Win;
            IPvpEndResult pvpEndResult = battleResultPopupController.GetPvpEndResult();
            IGamer gamer = battleResultPopupController.GamerService.GetCurrentGamer();
            // The gamer's own entry is picked out of the end result by the current gamer's id.
            IPvpResultGamer gamerResult = pvpEndResult.GetPvpResultGamer(gamer.Id);

            IPvpResultEp epResult = gamerResult.Ep;
            float multi = epResult.Multi;
            int baseAmount = epResult.BaseAmount;
            int oldAmount = epResult.Old;
            int newAmount = epResult.Now;
            int winnerBaseAmount = epResult.WinnerBaseAmount;

            battleResultPhaseView.PreparePvpPhase(battleResultPopupController.PopupView, win, multi, baseAmount, oldAmount, newAmount, winnerBaseAmount);
        }

        public override bool SetFinalState() {
            // While the phase is not loaded the final state cannot be set, so false is returned
            // without touching the view.
            if(!Loaded) {
                return false;
            }
            return battleResultPhaseView.SetFinalState();
        }

        protected override void StartPhaseDone() {
            base.StartPhaseDone();
            battleResultPhaseView.StartPhaseDone();
        }

        public void Finish() {
            battleResultPopupController.FinishPhase();
        }
    }
}
