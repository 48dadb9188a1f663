/*
 * Shows the PvP tier progress after a battle: the tiers obtained, the points left to the next tier
 * and the win result. Data comes from the current gamer's entry in the PvP end result. Tier rules
 * come from the PvP service.
 */
using System.Collections.Generic;

using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.PvpModule;
using BridaFen.Pulse.Presentation.Popups.BattleResult;

namespace BridaFen.Pulse.App.Controllers.PopupControllers {
    public class BattleResultPvpPhaseController : BattleResultBasePhaseController<BattleResultPvpPhaseView> {
        protected override void PreparePvpPhase() {
            base.PreparePvpPhase();
            IPvpEndResult pvpEndResult = battleResultPopupController.GetPvpEndResult();
            IGamer gamer = battleResultPopupController.GamerService.GetCurrentGamer();
            IPvpResultGamer gamerResult = pvpEndResult.GetPvpResultGamer(gamer.Id);
            // A rank up also schedules the rate-game popup for the next scene.
            if (gamerResult.RankUp) {
                battleResultPopupController.RateGameService.OpenRateGamePopupOnNextScene();
            }

            // The tier used is the one reached after the battle (Tier.Now). Points to the next
            // tier are counted from the post-battle point total.
            IPvpTiers tier = battleResultPopupController.PvpService.GetTierById(gamerResult.Tier.Now);

            bool isLastTier = battleResultPopupController.PvpService.IsLastTier(tier.Id);
            int pointsToNextTier = tier.GetPointsToNextTier(gamerResult.Point.Now);
            List<IPvpObtainedTier> obtainedTiers = battleResultPopupController.PvpService.GetObtainedTiers(pvpEndResult, gamer.Id);

            battleResultPhaseView.PreparePhase(battleResultPopupController.PopupView, obtainedTiers, pointsToNextTier, isLastTier, pvpEndResult.GetGamerWinResult(gamer.Id));
        }

        public override bool SetFinalState() {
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
