/*
 * Phase that shows the leader card in the battle result. For PvE it reads the CHARACTER_CUTIN
 * event for the character id and counts a STAGE_WIN cutin as a win. For PvP it takes the leader
 * from the current deck and the result from the popup's Win. Both paths create the card, record it
 * on the popup and hand its transform to the view.
 */
using BridaFen.Pulse.App.Controllers.Card;
using BridaFen.Pulse.Domain.StageModule;
using BridaFen.Pulse.Domain.StageModule.Constants;
using BridaFen.Pulse.Presentation.Popups.BattleResult;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.PopupControllers
{
    public class BattleResultCharacterPhaseController : BattleResultBasePhaseController<BattleResultCharacterPhaseView>
    {
        protected override void PreparePvePhase()
        {
            base.PreparePvePhase();
            // Read from the popup's stage event dictionary, which Initialize builds from the
            // request's stage events.
            var stageEvent = battleResultPopupController.GetStageEventContent<CharacterCutinStageEvent>(StageConstants.StageEventType.CHARACTER_CUTIN);
            var leaderCardTransform = GetLeaderCardTransform(stageEvent.characterId);
            var isWin = stageEvent.CutinType == StageConstants.StageEventCutinType.STAGE_WIN;
            battleResultPhaseView.PreparePhase(leaderCardTransform, isWin, battleResultPopupController.PopupView);
        }

        protected override void PreparePvpPhase()
        {
            base.PreparePvpPhase();
            var leaderCardId = battleResultPopupController.DeckService.CurrentDeck.GetLeaderId();

            var leaderCardTransform = GetLeaderCardTransform(leaderCardId);
            battleResultPhaseView.PreparePhase(leaderCardTransform, battleResultPopupController.Win, battleResultPopupController.PopupView);
        }

        /// <summary>
        /// Records the card on the popup as LeaderCardController so later phases can reach the same
        /// card.
        /// </summary>
        private Transform GetLeaderCardTransform(long characterId)
        {
            AbstractCardController cardController = CreateCardController(characterId);
            battleResultPopupController.SetLeaderCardController(cardController);
            return cardController.transform;
        }
    }
}
