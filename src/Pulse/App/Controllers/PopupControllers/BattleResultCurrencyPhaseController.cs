/*
 * Fills the currency part of the battle result popup, the gold and XP earned, for both PvE and PvP
 * battles. Each Prepare method gathers its data from the shared battleResultPopupController and
 * hands it to the phase view in one call. That data includes stage events, the PvP end result, the
 * current gamer, and the event reward or season. The view does the display itself. SetFinalState
 * and StartPhaseDone only forward to the view, the first one only after the phase has loaded.
 */
using BridaFen.Pulse.Domain.EventModule.Constants;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.PvpModule;
using BridaFen.Pulse.Domain.StageModule;
using BridaFen.Pulse.Domain.StageModule.Constants;
using BridaFen.Pulse.App.BattlePrep;
using BridaFen.Pulse.Presentation.Popups.BattleResult;
using BridaFen.Pulse.Presentation.Views;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.AudioModule;
using BridaFen.Pulse.Domain.AudioModule;

using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.PopupControllers {
    public class BattleResultCurrencyPhaseController : BattleResultBasePhaseController<BattleResultCurrencyPhaseView> {
        protected override void PreparePvePhase() {
            base.PreparePvePhase();
            IStarDialogStageEvent starDialogStageEvent = battleResultPopupController.GetStageEventContent<StarDialogStageEvent>(StageConstants.StageEventType.STAR_DIALOG);
            IClearStageEvent clearStageEvent = battleResultPopupController.GetClearStageEventContent();

            // The leader card is shared across phases through the popup controller. The first
            // phase that needs it builds it from the character cut-in event and stores it, and
            // later phases reuse the stored one. The flag handed to the view is false when the
            // card is built here and true when an existing one is reused.
            bool isLeaderCharNew;
            Controllers.Card.AbstractCardController leaderCard = null;
            if (battleResultPopupController.LeaderCardController == null) {
                ICharacterCutinStageEvent characterCutinStageEvent = battleResultPopupController.GetStageEventContent<CharacterCutinStageEvent>(StageConstants.StageEventType.CHARACTER_CUTIN);
                leaderCard = CreateCardController(characterCutinStageEvent.characterId);
                battleResultPopupController.SetLeaderCardController(leaderCard);
                isLeaderCharNew = false;
            } else {
                leaderCard = battleResultPopupController.LeaderCardController;
                isLeaderCharNew = true;
            }

            IEventReward pveEventReward = battleResultPopupController.PveEventReward;
            // Only gold or XP event rewards belong to this phase. Any other reward type is turned
            // into null, so the view receives no event reward at all.
            if(pveEventReward != null && !(pveEventReward.PveEventRewardType.Equals(EventConstants.PveEventRewardType.GOLD) || pveEventReward.PveEventRewardType.Equals(EventConstants.PveEventRewardType.XP))) {
                pveEventReward = null;
            }

            // The gamer's gold, as the gamer service holds it now, is passed to the view as the
            // old total.
            int oldTotalGold = battleResultPopupController.GamerService.GetCurrentGamer().Gold;
            // A stage with no star dialog event counts as zero stars instead of failing.
            int starAmount = starDialogStageEvent == null ? 0 : starDialogStageEvent.Stars;
            battleResultPhaseView.PreparePvePhase(leaderCard.transform, isLeaderCharNew, starAmount, clearStageEvent.Gold.Multi, clearStageEvent.Xp.Multi, clearStageEvent.Gold.Amount, clearStageEvent.Xp.Amount, oldTotalGold, pveEventReward);
        }

        protected override void PreparePvpPhase() {
            base.PreparePvpPhase();
            IPvpEndResult pvpEndResult = battleResultPopupController.GetPvpEndResult();
            IGamer gamer = battleResultPopupController.GamerService.GetCurrentGamer();
            IPvpResultGamer gamerResult = pvpEndResult.GetPvpResultGamer(gamer.Id);
            IPvpTiers tier = battleResultPopupController.PvpService.GetTierById(gamerResult.Tier.Old);
            IPvpSeason season = battleResultPopupController.PvpSeason;
            // Season data is kept only for gold-per-play seasons. Any other season reward type
            // reaches the view as null.
            if(season != null && !season.EventRewardType.Equals(EventConstants.PvpEventRewardType.GOLD_PER_PLAY_REWARD)) {
                season = null;
            }

            IClearStageItem gold = gamerResult.Gold;
            // A result with no gold entry becomes multiplier 0 and amount 0. For example, the old
            // total then equals the gamer's gold plus 0.
            float multi = gold != null ? gold.Multi : 0f;
            int goldAmount = gold != null ? gold.Amount : 0;
            int oldTotalGold = gamer.Gold + goldAmount;

            battleResultPhaseView.PreparePvpPhase(tier, gamerResult.Stars.Earned, multi, goldAmount, oldTotalGold, season);
        }

        public override bool SetFinalState() {
            // Returns false until the phase has loaded. After that, the view's own answer is
            // returned.
            if(!Loaded) {
                return false;
            }

            return battleResultPhaseView.SetFinalState();
        }

        protected override void StartPhaseDone() {
            base.StartPhaseDone();
            battleResultPhaseView.StartPhaseDone();
        }
    }
}
