/*
 * Ends a battle: on entering, it slides the player's hand cards out, shows a loading indicator and
 * asks the controller to complete the battle. The card animations run as coroutines alongside that
 * request rather than before it. A successful response stops the loading and shows the PvP result
 * popup when the battle has an end result, or, for a stage response, completes the current
 * tutorial sequence and then shows the final result popup. A failure stops the loading and passes
 * the error to the error controller along with Controller.ExitBattle.
 */
using BridaFen.Pulse.App.Battle;
using BridaFen.Pulse.Domain.BattleModule;
using BridaFen.Pulse.Domain.BattleModule.Constants;
using BridaFen.Pulse.Domain.ErrorModule.Constants;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.PvpModule.Constants;
using UnityEngine;
using AnimationTimes = BridaFen.Pulse.App.Battle.AnimationTimes;

namespace BridaFen.Pulse.App.Controllers
{
    public class BattleEndPhase : AbstractMonoBehaviourBattlePhase<BattleController>
    {
        public override void OnEnterPhase()
        {
            BattleSequence();
        }

        private void BattleSequence()
        {
            MoveCardsOutWithTeam(BattleConstants.Team.Player);
            Controller.StartLongWaitLoading(false);
            Controller.CompleteBattle<BaseResponse>(BattleCompleteWithResponse, ProcessError);
        }

        private void BattleCompleteWithResponse(BaseResponse baseResponse)
        {
            Controller.StopLongWaitLoading();
            if (Controller.BattleService.IsCurrentBattlePvp)
            {
                var currentBattleState = Controller.BattleService.GetCurrentBattleState() as IBattlePvpState;
                // A PvP battle with no end result, like a response that is not a stage response
                // below, shows no popup.
                if (currentBattleState.HasEndResult)
                {
                    var pvpEndResult = currentBattleState.PvpEndResult;
                    Controller.StartCoroutine(Controller.ShowPvpBattleResultPopupPhase(pvpEndResult));
                }
            }
            else
            {
                var stageCompleteResponse = baseResponse as StageCompleteResponse;
                if (stageCompleteResponse != null)
                {
                    Controller.TutorialService.CompleteCurrentSequence( () =>
                    {
                        StartCoroutine(Controller.ShowBattleResultPopupFinalPhase(stageCompleteResponse));
                    });
                }
                
            }
        }

        private void MoveCardsOutWithTeam(BattleConstants.Team team)
        {
            var deckController = Controller.GetDeckController(team);
            var battleUnits = deckController.HandBattleUnits;

            foreach (IBattleUnit battleUnit in battleUnits.Values)
            {
                var unit = battleUnit as BattleUnit;
                MoveCardOut(deckController, unit);
            }
        }

        /// <summary>
        /// Hands the unit back to the deck controller in the callback given to MoveUnit, using the
        /// mulligan discard duration and ease.
        /// </summary>
        private void MoveCardOut(BattleDeckController deckController, BattleUnit battleUnit)
        {
            var position = deckController.GetOutPosition();
            StartCoroutine(Controller.CardAnimator.MoveUnit(battleUnit.transform, position, AnimationTimes.BattleAnimationTimes.Instance.MulliganDiscard_UnitOut_AnimationDuration,
                AnimationTimes.BattleAnimationTimes.Instance.MulliganDiscard_UnitOut_EaseType, () =>
                {
                    deckController.ReturnBattleUnit(battleUnit);
                }, true));
        }

        private void ProcessError(IErrors error)
        {
            Controller.StopLongWaitLoading();
            Controller.ErrorController.ProcessError(error, Controller.ExitBattle, ErrorConstants.ErrorAction.NONE);
        }
    }
}
