/*
 * Runs once both sides have chosen a card. It reads the last player and opponent selections and,
 * when both exist, plays affinity effects and a match sound. After a configured delay, it moves
 * each selected unit from its hand to the battle board and ends the phase. The match sound is
 * chosen by the controller's CurrentAffinityAdvantageCount, which this phase increments on a
 * strong player advantage and resets to zero when it ends. EndPhase runs right after the moves are
 * started and does not wait for the card animations.
 */
using System.Collections;
using System.Collections.Generic;
using BridaFen.Pulse.App.Battle;
using BridaFen.Pulse.App.AudioModule;
using BridaFen.Pulse.Domain.AudioModule;
using BridaFen.Pulse.Domain.BattleModule;
using BridaFen.Pulse.Domain.BattleModule.Constants;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers
{
    public class CardsPlacementPhase : BattlePreparationPhase
    {
        private BattleDeckController deckController;
        /// <summary>
        /// Maps the advantage count to a match sound: 0, 1 and 2 give Match_a, Match_b and Match_c;
        /// larger counts have no entry.
        /// </summary>
        private Dictionary<int, AudioTrigger> soundPerAffinity = new Dictionary<int, AudioTrigger>
        {
            {0, AudioTrigger.Match_a },
            {1, AudioTrigger.Match_b },
            {2, AudioTrigger.Match_c }
        };
        public CardsPlacementPhase()
        {
        }

        public override void OnEnterPhase()
        {
            Controller.ErrorReporterService.ReportMessage("> BattleHandler: OnEnterPhase BattlePreparationPhase");
            // When the battle has been forced to finish, no sequence starts, so this phase neither
            // places cards nor calls FinishPhase.
            if (!Controller.IsBattleFinishedForced())
            {
                StartCoroutine(OnSelectionCompleted());
            }
        }

        public IEnumerator OnSelectionCompleted()
        {
            battleTimes = Battle.AnimationTimes.BattleAnimationTimes.Instance;
            BattleDeckController playerDeck = Controller.GetDeckController(BattleConstants.Team.Player);
            BattleDeckController enemyDeck = Controller.GetDeckController(BattleConstants.Team.Enemy);
            
            int playerId = Controller.BattleService.GetLastPlayerSelection();
            int enemyId = Controller.BattleService.GetLastOpponentSelection();
            
            Controller.ErrorReporterService.ReportMessage("> BattleHandler: OnSelectionCompleted playerId " +playerId + " enemyId " + enemyId );

            // An id of 0 counts as no selection. Affinity effects need both units, so if either
            // side is missing, only the alternative wait runs.
            if (playerId != 0 && enemyId != 0) {
                bool hasAffinityAdvantage = CalculateAndPlayAffinityAdvantageEffects(playerDeck, playerId, enemyDeck, enemyId);
                PlaySoundLogic(hasAffinityAdvantage);
                yield return new WaitForSeconds(battleTimes.Battle_PlayerAndEnemy_ToBattleBoard_WaitBefore);
            }else{
                yield return new WaitForSeconds(battleTimes.Battle_PlayerOrEnemy_ToBattleBoard_WaitBefore);
            }
            // regardless of it has or not plarted anything. It will check and move anyway
            CardPlacementSequence(playerDeck, playerId);
            CardPlacementSequence(enemyDeck, enemyId);
            // Called in the same frame that the move coroutines start, so FinishPhase runs while
            // the cards are still animating.
            EndPhase();
        }

        private void PlaySoundLogic(bool hasAffinityAdvantage)
        {
            if(hasAffinityAdvantage){
                AudioTrigger cardMatch = AudioTrigger.NONE;
                // For a count with no entry, TryGetValue writes default(AudioTrigger) into
                // cardMatch, replacing the NONE set above.
                soundPerAffinity.TryGetValue( Controller.CurrentAffinityAdvantageCount, out cardMatch) ;
                cardMatch.PlaySfx();
                // Incremented only on a strong player advantage and reset to zero in EndPhase.
                Controller.CurrentAffinityAdvantageCount ++;
            }
            
        }

        private void CardPlacementSequence(BattleDeckController deckController, int battleId)
        {
            // An id that is not in the hand is skipped, so calling this for a side that made no
            // selection does nothing.
            if (deckController.HandBattleUnits.ContainsKey(battleId))
            {
                IBattleUnit battleUnit = deckController.HandBattleUnits[battleId];
                AddToBoard(deckController, battleUnit);
            }
        }

        /// <summary>
        /// Plays the affinity advantage effects of both selected units.
        /// </summary>
        /// <returns><c>true</c> if the player's unit has a strong affinity advantage, <c>false</c> otherwise.</returns>
        public bool CalculateAndPlayAffinityAdvantageEffects(BattleDeckController playerDeckController, int playerBattleId, BattleDeckController enemyDeckController, int enemyBattleId)
        {
            IBattleUnit playerBattleUnit = playerDeckController.HandBattleUnits[playerBattleId];
            IBattleUnit enemyBattleUnit = enemyDeckController.HandBattleUnits[enemyBattleId];
            CharacterConstants.AffinityAdvantage playerAdvantage = CharacterConstants.AffinityAdvantage.NORMAL;
            CharacterConstants.AffinityAdvantage enemyAdvantage = CharacterConstants.AffinityAdvantage.NORMAL;

            if (playerBattleUnit != null)
            {
                // Each side's advantage is its own affinity measured against the other's, so the
                // two calls use swapped arguments. For example, a STRONG player result makes the
                // method return true, and PlaySoundLogic then plays a match sound.
                playerAdvantage = Controller.CharacterService.GetAffinityAdvantage(playerBattleUnit.Affinity, enemyBattleUnit.Affinity);

                if(enemyBattleUnit != null)
                {
                    enemyAdvantage = Controller.CharacterService.GetAffinityAdvantage(enemyBattleUnit.Affinity, playerBattleUnit.Affinity);
                    // The enemy's effect is started before the player's.
                    enemyBattleUnit.PlayAffinityAdvantageEffect(enemyAdvantage);
                 }

                playerBattleUnit.PlayAffinityAdvantageEffect(playerAdvantage);
            }
            return playerAdvantage == CharacterConstants.AffinityAdvantage.STRONG;
        }
        /// <summary>
        /// Resets the shared advantage count before finishing and replaces the base EndPhase
        /// instead of calling it.
        /// </summary>
        protected override void EndPhase()
        {
            Controller.CurrentAffinityAdvantageCount = 0;
            Controller.FinishPhase();
        }       
    }
}
