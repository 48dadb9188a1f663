/*
 * Shows the XP gained by the leader and the other deck characters after a PvE stage clear.
 * PreparePvePhase finds the leader's clear data by matching the character cut-in event's id
 * against the clear stage event's characters. It builds an XP card for the leader and one for each
 * other character, then passes them to the view with the XP amount. SetFinalState and
 * StartPhaseDone forward to the view, and Finish ends the phase.
 */
using System.Collections.Generic;

using BridaFen.Pulse.Domain.StageModule;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.StageModule.Constants;
using BridaFen.Pulse.App.BattlePrep;
using BridaFen.Pulse.Presentation.Popups.BattleResult;

using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.PopupControllers {
    public class BattleResultXpPhaseController : BattleResultBasePhaseController<BattleResultXpPhaseView> {
        protected override void PreparePvePhase() {
            base.PreparePvePhase();
            IClearStageEvent clearStageEvent = battleResultPopupController.GetClearStageEventContent();

            ICharacterCutinStageEvent leaderEvent = battleResultPopupController.GetStageEventContent<CharacterCutinStageEvent>(StageConstants.StageEventType.CHARACTER_CUTIN);

            IClearStageCharacter charVLeader = null;

            // Linear search for the leader's entry. The first matching id wins, and charVLeader
            // stays null if none matches.
            for (int i = 0; i < clearStageEvent.Chars.Length; i++) {
                IClearStageCharacter charV = clearStageEvent.Chars[i];
                if (leaderEvent.characterId == charV.Id) {
                    charVLeader = charV;
                    break;
                }
            }
            // The leader's XP card is built from the cut-in event's character id and paired with
            // the clear data found above.
            BattleResultXpPhaseView.CharacterView leaderCard = new BattleResultXpPhaseView.CharacterView {
                cardXpController = CreateCardXPController(leaderEvent.characterId),
                clearStageCharacter = charVLeader
            };
            List<BattleResultXpPhaseView.CharacterView> deckCards = CreateDeckCards(clearStageEvent, charVLeader);

            battleResultPhaseView.PreparePhase(battleResultPopupController.CharacterService, battleResultPopupController.PopupView, leaderCard, deckCards, clearStageEvent.Xp.Amount);
        }

        public override bool SetFinalState() {
            if(!Loaded) {
                return false;
            }

            return battleResultPhaseView.SetFinalState();
        }

        /// <summary>
        /// Every character whose id differs from the leader's gets an XP card, in the order of
        /// Chars; for example, five characters with one leader give four cards. The leader's Id is
        /// read here, so leaderClearCharacter must not be null.
        /// </summary>
        private List<BattleResultXpPhaseView.CharacterView> CreateDeckCards(IClearStageEvent clearStageEvent, IClearStageCharacter leaderClearCharacter) {
            List<BattleResultXpPhaseView.CharacterView> cards = new List<BattleResultXpPhaseView.CharacterView>();

            for (int i = 0; i < clearStageEvent.Chars.Length; i++) {
                if (clearStageEvent.Chars[i].Id != leaderClearCharacter.Id) {
                    cards.Add(new BattleResultXpPhaseView.CharacterView {
                        cardXpController = CreateCardXPController(clearStageEvent.Chars[i].Id),
                        clearStageCharacter = clearStageEvent.Chars[i]
                    });
                }
            }
            return cards;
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
