/*
 * Fills the star ranking part of the battle result popup for PvE and PvP, showing the stars earned
 * plus a localized condition text for each star. PvE data comes from the star dialog and clear
 * stage events and the current stage's info. PvP data comes from the gamer's entry in the PvP end
 * result and the tier held before the battle. A PvP win also runs the store achievement check.
 * SetFinalState and StartPhaseDone forward to the view once the phase has loaded.
 */
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.PvpModule;
using BridaFen.Pulse.Domain.StageModule;
using BridaFen.Pulse.Domain.StageModule.Constants;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.App.BattlePrep;
using BridaFen.Pulse.Presentation.Popups.BattleResult;
using BridaFen.Pulse.Presentation.Views;
using BridaFen.Pulse.StoreAchievementDataModule.Services;

using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.PopupControllers {
    public class BattleResultRankingPhaseController : BattleResultBasePhaseController<BattleResultRankingPhaseView> {
        [Inject]
        private ILocalizationService _localizationService;
        [Inject]
        private IStoreAchievementDataService _storeAchievementService;

        protected override void PreparePvePhase() {
            base.PreparePvePhase();
            IStarDialogStageEvent starDialogStageEvent = battleResultPopupController.GetStageEventContent<StarDialogStageEvent>(StageConstants.StageEventType.STAR_DIALOG);
            IClearStageEvent clearStageEvent = battleResultPopupController.GetClearStageEventContent();
            bool isLeaderCharNew;
            Controllers.Card.AbstractCardController leaderCard = null;
            // Same shared leader card rule as the other phases. If absent, the card is built from
            // the character cut-in event and stored on the popup controller; otherwise the stored
            // one is reused. The flag is false when built here and true when reused.
            if (battleResultPopupController.LeaderCardController == null) {
                ICharacterCutinStageEvent characterCutinStageEvent = battleResultPopupController.GetStageEventContent<CharacterCutinStageEvent>(StageConstants.StageEventType.CHARACTER_CUTIN);
                leaderCard = CreateCardController(characterCutinStageEvent.characterId);
                battleResultPopupController.SetLeaderCardController(leaderCard);
                isLeaderCharNew = false;
            } else {
                leaderCard = battleResultPopupController.LeaderCardController;
                isLeaderCharNew = true;
            }

            // The double XP flag needs exactly 3 stars earned and a positive growth. Earned 3 with
            // Growth 1 gives true; Earned 3 with Growth 0, or Earned 2 with Growth 2, gives false.
            bool xp2x = clearStageEvent.Stars.Earned == 3 && clearStageEvent.Stars.Growth > 0;

            string[] textStar = GetPveStarText();

            battleResultPhaseView.PreparePvePhase(leaderCard.transform, isLeaderCharNew, starDialogStageEvent.Stars, clearStageEvent.Gold.Multi, xp2x, textStar);
        }

        protected override void PreparePvpPhase() {
            base.PreparePvpPhase();
            IPvpEndResult pvpEndResult = battleResultPopupController.GetPvpEndResult();
            IGamer gamer = battleResultPopupController.GamerService.GetCurrentGamer();
            IPvpResultGamer gamerResult = pvpEndResult.GetPvpResultGamer(gamer.Id);
            // The tier looked up here is the one held before the battle (Tier.Old). It also
            // supplies the star round numbers for the text.
            IPvpTiers tier = battleResultPopupController.PvpService.GetTierById(gamerResult.Tier.Old);
            IClearStageItem gold = gamerResult.Gold;

            // Winner is compared as a number with the gamer's id. long.Parse throws on a
            // non-numeric value, so Winner must hold a numeric id.
            if (long.Parse(pvpEndResult.Winner) == gamer.Id) {
                _storeAchievementService.CheckPvpWinsAchievements();
            }

            // The double XP flag is never set for PvP.
            bool xp2x = false;
            string[] textStar = GetPvpStarText(tier);

            // A missing gold entry becomes multiplier 0.
            battleResultPhaseView.PreparePvpPhase(tier, gamerResult.Stars.Earned, gold != null ? gold.Multi : 0, xp2x, textStar);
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

        #region textosEstrellas
        /// <summary>
        /// Returns three texts, one per star: the completion text, then the round numbers for two
        /// and three stars. The round numbers come from the current stage at its difficulty.
        /// </summary>
        private string[] GetPveStarText() {
            IGamerCurrentStage gamerCurrentStage = battleResultPopupController.GamerService.GetCurrentStage();
            IStageInfo stageInfo = battleResultPopupController.StageService.GetStageInfo(gamerCurrentStage.StageId, gamerCurrentStage.Difficulty);

            return new string[] {
                _localizationService.GetStringForKey("loc_stage_ranking_complete"),
                _localizationService.GetStringForKey("loc_stage_ranking_round", stageInfo.TwoStarRoundNumber),
                _localizationService.GetStringForKey("loc_stage_ranking_round", stageInfo.ThreeStarRoundNumber)
            };
        }

        /// <summary>
        /// Same three-text layout as the PvE version, with round numbers taken from the given tier.
        /// </summary>
        private string[] GetPvpStarText(IPvpTiers tier) {
            return new string[] {
                _localizationService.GetStringForKey("loc_pvp_ranking_complete"),
                _localizationService.GetStringForKey("loc_pvp_ranking_round", tier.TwoStarRoundNumber),
                _localizationService.GetStringForKey("loc_pvp_ranking_round", tier.ThreeStarRoundNumber)
            };
        }
        #endregion textosEstrellas
    }
}
