/*
 * Clears the board at the end of a battle wave: dead cards of both teams move to their graveyards,
 * the enemy's remaining hand units move out and are handed back to their deck controller, and
 * after a fixed one-second wait the controller reloads the battle. The three sequences run as
 * separate coroutines that Execute does not wait on, so the one-second wait, not the animations,
 * decides when the reload happens.
 */
using System.Collections;
using System.Collections.Generic;
using BridaFen.Pulse.App.Battle.AnimationTimes;
using BridaFen.Pulse.Domain.StageModule;
using BridaFen.Pulse.Domain.BattleModule.Constants;
using UnityEngine;

namespace BridaFen.Pulse.App.Battle
{
    public class BattleSceneBattleStageEventHandler : AbstractStageEventHandler<BattleController>
    {
        public override IEnumerator Execute(IStageEvent stageEvent)
        {
            // StartCoroutine runs each sequence up to its first yield straight away, so
            // RemoveUnitFromHand is called for dead enemy units before WaveEndSequence reads the
            // enemy hand.
            StartCoroutine(RemoveDeadCards(BattleConstants.Team.Enemy));
            StartCoroutine(WaveEndSequence(BattleConstants.Team.Enemy));
            // For the player only dead cards are moved; the player's living hand units are left
            // where they are.
            StartCoroutine(RemoveDeadCards(BattleConstants.Team.Player));
            yield return new WaitForSeconds(1);
            Controller.ReloadBattle();
        }

        private IEnumerator RemoveDeadCards(BattleConstants.Team team)
        {
            var deckController = Controller.GetDeckController(team);
            List<int> deadUnitsIDs = deckController.GetHandDeadBattleUnits();
            int unitsCount = deadUnitsIDs.Count;
            var inHandCardControllers = deckController.HandBattleUnits;
            for (int i = 0; i < unitsCount; i++)
            {
                int unitBattleId = deadUnitsIDs[i];
                // The unit is fetched by its battle ID before RemoveUnitFromHand, so its transform
                // is still at hand for the graveyard move.
                var battleUnit = inHandCardControllers[unitBattleId] as BattleUnit;
                deckController.RemoveUnitFromHand(unitBattleId);
                StartCoroutine(Controller.CardAnimator.MoveUnit(
                    battleUnit.transform,
                    deckController.GetGraveyard(),
                    BattleAnimationTimes.Instance.MulliganDiscard_UnitOut_AnimationDuration,
                    BattleAnimationTimes.Instance.MulliganDiscard_UnitOut_EaseType,
                    () =>
                    {
                    },
                    true));
            }
            yield return new WaitForSeconds(0);
        }

        private IEnumerator WaveEndSequence(BattleConstants.Team team)
        {
            BattleDeckController deckController = Controller.GetDeckController(team);
            var inHandCardControllers = deckController.HandBattleUnits;
            foreach (IBattleUnit ibattleUnit in inHandCardControllers.Values)
            {
                var battleUnit = ibattleUnit as BattleUnit;
                MoveCardOut(deckController, battleUnit);
            }
            yield break;
        }

        /// <summary>
        /// Moves one unit to the deck's out position, using the same duration and ease as the
        /// dead-card move; ReturnBattleUnit is passed as the completion callback, so the unit is
        /// handed back only after its move.
        /// </summary>
        void MoveCardOut(BattleDeckController deckController, BattleUnit battleUnit)
        {
            StartCoroutine(Controller.CardAnimator.MoveUnit(
                    battleUnit.transform,
                    deckController.GetOutPosition(),
                    BattleAnimationTimes.Instance.MulliganDiscard_UnitOut_AnimationDuration,
                    BattleAnimationTimes.Instance.MulliganDiscard_UnitOut_EaseType,
                    () =>
                    {
                        deckController.ReturnBattleUnit(battleUnit);
                    },
                    true));
        }
    }
}
