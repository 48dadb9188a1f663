/*
 * Runs the end-of-round sequence as one coroutine. For the enemy team and then the player team, it
 * returns board units to the hand and removes units listed in that team's replacements. It draws
 * replacements into the freed hand positions and frees the board slots. It then may play an
 * escalating skill-point cut-in and raises skill counters on hand units that were not just drawn.
 * Finally it updates decks, re-enables card details and finishes the phase. RemoveDeadCards fills
 * deadSlotsDict with hand indices that AddNewCards reads, so for each team those two must run in
 * that order.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using T =  BridaFen.Pulse.Domain.BattleModule.Constants.BattleConstants;
using BridaFen.Pulse.App.AudioModule;
using BridaFen.Pulse.App.Battle;
using BridaFen.Pulse.App.Battle.AnimationTimes;
using BridaFen.Pulse.Domain.AudioModule;
using BridaFen.Pulse.Domain.BattleModule;
using BridaFen.Pulse.Domain.BattleModule.Constants;
using UnityEngine.UI;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers
{
    public class RoundEndPhase : AbstractMonoBehaviourBattlePhase<BattleController>
    {
        /// <summary>
        /// Maps a leaving unit's character id to the id of the unit replacing it; a value of 0
        /// means no card comes in. Each step reloads it for the team it is working on.
        /// </summary>
        private Dictionary<int, int> replacementDict;
        /// <summary>
        /// Leaving unit's character id mapped to its hand index before removal. It is recreated per
        /// team and read by AddNewCards to place the new card in the same position.
        /// </summary>
        private Dictionary<int, int> deadSlotsDict;
        private BattleAnimationTimes battleTimes;

        /// <summary>
        /// Kept so OnExitPhase can stop the sequence if the phase is left before it completes.
        /// </summary>
        private IEnumerator roundEndCoroutine;

        public override void OnEnterPhase()
        {
            battleTimes = BattleAnimationTimes.Instance;
            roundEndCoroutine = RoundEndSequence();
            StartCoroutine(roundEndCoroutine);
        }

        public override void OnExitPhase()
        {
            if(roundEndCoroutine != null) {
                Controller.StopCoroutine(roundEndCoroutine);
                roundEndCoroutine = null;
            };
        }

        private IEnumerator RoundEndSequence()
        {
            // Computed once, before any step changes state, so the skill-point step and
            // UpdateDecks agree on whether this is the final round of the last wave.
            bool waveAndBattleFinished = Controller.BattleService.IsRoundFinished() && Controller.BattleService.IsLastWave();

            // Each team's sequence is awaited, so the enemy's animations finish before the
            // player's begin.
            yield return StartCoroutine(RoundEndSequenceWithTeam(BattleConstants.Team.Enemy));
            yield return StartCoroutine(RoundEndSequenceWithTeam(BattleConstants.Team.Player));
            yield return StartCoroutine(IncreaseSpellCounterSequence(waveAndBattleFinished));

            Controller.UpdateDecks(waveAndBattleFinished);
            Controller.EnableCardDetails(true);

            Controller.FinishPhase();
        }

        private IEnumerator IncreaseSpellCounterSequence(bool waveAndBattleFinished)
        {
            // This may be null; the cut-in check then returns false, and the increase falls back
            // to 1 point.
            var gamerBattleSkillPoints = Controller.BattleService.GetCurrentBattleState().GetCurrentSpellPoints();

            BattleDeckController playerDeckController = Controller.GetDeckController(BattleConstants.Team.Player);
            BattleDeckController opponentDeckController = Controller.GetDeckController(BattleConstants.Team.Enemy);
            if (ShouldShowEscalatingSPCutIn(waveAndBattleFinished, gamerBattleSkillPoints,
                    Controller.BattleService.GetCurrentBattleState()))
            {
                // If the controller is not an EscalatingSPEffectController, the cut-in is skipped
                // silently.
                var escalatingSPController = Controller.GetEscalatingSPController() as EscalatingSPEffectController;
                if (escalatingSPController != null)
                {
                    // set VFX on for the units whose skill is not ready
                    var allHandBattleUnits = Controller.GetAllHandBattleUnits();
                    // During the cut-in, surge VFX shows only on units whose skill is not ready.
                    // After the animation it is cleared on every hand unit.
                    foreach (var battleUnit in allHandBattleUnits)
                    {
                        if (battleUnit.SkillReady)
                        {
                            battleUnit.SetSurgeVFXState(false);
                        }
                        else
                        {
                            battleUnit.SetSurgeVFXState(true);
                        }
                    }

                    escalatingSPController.SetSkillPointsModel(gamerBattleSkillPoints);
                    yield return StartCoroutine(escalatingSPController.PlayAnimation());

                    // Set skill vfxs off
                    foreach (var battleUnit in allHandBattleUnits)
                    {
                        battleUnit.SetSurgeVFXState(false);
                    }
                }
            }

            // Don't increase sp on last turn.
            if (!waveAndBattleFinished)
            {
                // Default of 1 when there is no skill-point model. With currentSkillPointsPerRound
                // of 3, each eligible unit gains 3.
                int spellPointsIncrease = 1;
                if(gamerBattleSkillPoints != null)
                {
                    spellPointsIncrease = gamerBattleSkillPoints.currentSkillPointsPerRound;
                }

                // replacementDict is reloaded for each team because
                // IncreaseSkillCounterSequenceWithBattleUnits reads the field to skip that team's
                // freshly drawn units.
                replacementDict = Controller.BattleService.GetCardsReplacements(BattleConstants.Team.Enemy);
                yield return StartCoroutine(IncreaseSkillCounterSequenceWithBattleUnits(
                    opponentDeckController.HandBattleUnits, spellPointsIncrease));
                replacementDict = Controller.BattleService.GetCardsReplacements(BattleConstants.Team.Player);
                yield return StartCoroutine(IncreaseSkillCounterSequenceWithBattleUnits(
                    playerDeckController.HandBattleUnits, spellPointsIncrease));
            }
        }

        private bool ShouldShowEscalatingSPCutIn(bool waveAndBattleFinished,
            IGamerBattleSkillPoints gamerBattleSkillPoints, IBattleState battleState)
        {
            // The cut-in shows only when all of these hold: this is not the final round of the
            // last wave, and both teams have available hand cards. There must be a skill-point
            // model whose point values are not all equal, and the per-round gain must be non-zero.
            // It must also not be round 1 with a gain of exactly 1. For example, round 1 with a
            // gain of 2 can show it, but round 1 with a gain of 1 cannot.
            return 
                !(waveAndBattleFinished) &&
                battleState.GetAvailableHandCardsCountWithTeam(BattleConstants.Team.Enemy) > 0 &&
                battleState.GetAvailableHandCardsCountWithTeam(BattleConstants.Team.Player) > 0 &&
                gamerBattleSkillPoints != null && 
                ((battleState.ClientRound > 1) || (gamerBattleSkillPoints.currentSkillPointsPerRound != 1)) &&
                gamerBattleSkillPoints.ArePointValuesEqual() == false &&
                !gamerBattleSkillPoints.currentSkillPointsPerRound.Equals(0);
        }


        /// <summary>
        /// replacementDict is reassigned here and in each step below, so after both teams run it
        /// holds the player team's replacements. The skill step later reloads each team's
        /// replacements before checking that team's units.
        /// </summary>
        private IEnumerator RoundEndSequenceWithTeam(BattleConstants.Team team)
        {
            // The enemy's entries are not carried into the player's run.
            BattleDeckController deckController = Controller.GetDeckController(team);
            replacementDict = Controller.BattleService.GetCardsReplacements(team);
            // Dictionary.Add throws on a duplicate key, so a fresh map per team keeps the first
            // team's entries from colliding with or leaking into the second's.
            deadSlotsDict = new Dictionary<int, int>();

            // Order matters: units return to hand first, then replaced units are removed and their
            // indices recorded, then new cards are drawn into those indices.
            yield return StartCoroutine(MoveUnitsToHand(deckController));
            yield return StartCoroutine(RemoveDeadCards(deckController));
            yield return StartCoroutine(AddNewCards(deckController));
            
            // Board and pre-board slots are released only after every unit has been returned or
            // replaced.
            deckController.ReturnAllPreBattleSlots();
            deckController.ReturnAllBattleSlots();
            
            yield return new WaitForSeconds(BattleAnimationTimes.Instance.RoundEnd_AfterSequenceWithTeam_AnimationDuration);
        }

        private IEnumerator IncreaseSkillCounterSequenceWithBattleUnits(
            Dictionary<int, IBattleUnit> handBattleUnits, int spellPointsIncrease)
        {
            foreach (var battleUnit in handBattleUnits.Values)
            {
                // ContainsValue checks the incoming side of the map, so a card drawn this round
                // gets no counter increase. Enemy units pass true as the second argument.
                if (!replacementDict.ContainsValue(battleUnit.BattleCharacterId))
                {
                    // The second argument is true only for enemy units.
                    battleUnit.IncreaseSkillCounter(spellPointsIncrease, battleUnit.Team == BattleConstants.Team.Enemy);
                }
            }
            
            yield return new WaitForSeconds(battleTimes.SkillIncrease_AnimationDuration);
        }

        private IEnumerator MoveUnitsToHand(BattleDeckController deckController)
        {
            // Moves are started without waiting, so they run in parallel. This flag makes the
            // sequence wait once for their shared duration, and only if at least one move started.
            bool animationRunning = false;
	        // Walks the character ids in the team's board slots; ids not found in the hand are
	        // skipped.
	        int[] unitsInBattle = Controller.BattleService.GetCurrentBattleState().
		        GetCurrentBattleTeamWithType(deckController.deckTeam).SlotsCharacterIds;
			replacementDict = Controller.BattleService.GetCardsReplacements (deckController.deckTeam);

            foreach (int battleCharacterId in unitsInBattle)
	        {
		        if (deckController.HandBattleUnits.ContainsKey(battleCharacterId)) 
                {
                    IBattleUnit battleUnit = deckController.HandBattleUnits[battleCharacterId];
                    battleUnit.SwitchViewToHand();

                    if (!battleUnit.SkillReady)
                    {
                        battleUnit.SetSkillCounterState(true);
                    }

                    // Units that are being replaced get their hand view and counter state but no
                    // move animation, since RemoveDeadCards takes them out next.
                    if (!replacementDict.ContainsKey(battleCharacterId))
			        {
                        animationRunning = true;

                        AudioTriggerExtensions.PlaySfx(AudioTrigger.Card_draw);
                        SlotData avalaibleSlot = deckController.GetHandSlotPosition(battleUnit.IndexInHand);
				        StartCoroutine(Controller.CardAnimator.MoveUnit(battleUnit.GetTransform(), avalaibleSlot.SlotTransform,
					        battleTimes.BattleBoardUnit_ToHand_AnimationDuration, Ease.Linear, null, true));
			        }
		        }
            }
            if(animationRunning)
            {
                yield return new WaitForSeconds(battleTimes.BattleBoardUnit_ToHand_AnimationDuration);
            }
        }

        private IEnumerator RemoveDeadCards(BattleDeckController deckController)
        {
            replacementDict = Controller.BattleService.GetCardsReplacements(deckController.deckTeam);

            foreach (KeyValuePair<int, int> replacementPair in replacementDict)
            {
                // Precondition: every replaced id must be in the hand, or the indexer throws
                // KeyNotFoundException.
                IBattleUnit deadBattleUnit = deckController.HandBattleUnits[replacementPair.Key];

                // The hand index is read before the unit is removed, because AddNewCards needs it
                // to reload the replacement there.
                deadSlotsDict.Add(replacementPair.Key, deadBattleUnit.IndexInHand);

                deckController.RemoveUnitFromHand(replacementPair.Key);
                deckController.ReturnHandSlot(replacementPair.Key);
            }

            yield break;
        }

        /// <summary>
        /// Animates the unit to the graveyard over one second, and returns it to the deck
        /// controller only in the completion callback.
        /// </summary>
        private void MoveUnitToGraveyard(BattleDeckController deckController, IBattleUnit battleUnit)
        {
            StartCoroutine(Controller.CardAnimator.MoveUnit(battleUnit.GetTransform(), deckController.GetGraveyard(),
                battleTimes.Common_One_Second, Ease.Linear, () => { deckController.ReturnBattleUnit(battleUnit); }, true));
        }

        private IEnumerator AddNewCards(BattleDeckController deckController)
        {
            replacementDict = Controller.BattleService.GetCardsReplacements(deckController.deckTeam);

            Vector3 showCardPosition = deckController.GetShowCardPosition().position;

            foreach (KeyValuePair<int, int> replacementPair in replacementDict)
            {
                deckController.RemoveUnitFromHand(replacementPair.Key);

                // A replacement id of 0 means nothing is drawn, so that hand position stays empty.
                if(replacementPair.Value == 0)
                {
                    continue;
                }

                // Looks up the index saved by RemoveDeadCards; without that entry this throws
                // KeyNotFoundException.
                IBattleUnit battleUnit = deckController.ReloadHandUnitWithIndexInHand(deadSlotsDict[replacementPair.Key]);
                battleUnit.SwitchViewToHand();

                // The new card starts at the show-card position and then animates into its hand
                // slot.
                battleUnit.GetTransform().position = showCardPosition;

                AudioTriggerExtensions.PlaySfx(AudioTrigger.Card_draw);
                SlotData avalaibleSlot = deckController.UseHandSlotByPosition(battleUnit.IndexInHand, replacementPair.Value);
                
                StartCoroutine(Controller.CardAnimator.MoveUnit(battleUnit.GetTransform(), avalaibleSlot.SlotTransform,
                    battleTimes.BattleBoardUnit_ToHand_AnimationDuration, Ease.Linear, null, true));
            }

            // The draw animations are not awaited here; the caller's trailing wait covers them.
            yield break;
        }

    }
}
