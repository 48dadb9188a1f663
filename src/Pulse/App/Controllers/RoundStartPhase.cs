/*
 * Starts a round. It syncs the client round index, shows a loading state and asks the battle
 * service to mark the current turn's round ready. On success it stops loading and runs a startup
 * coroutine. That coroutine moves the camera after a delay, waits for the turn indicator, adds the
 * next battle round, sets the next round's turn and finishes the phase. On error it stops loading
 * and hands the error to the controller.
 */
using System.Collections;
using UnityEngine;
using BridaFen.Pulse.App.Battle.AnimationTimes;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.App.Battle;
using BridaFen.Pulse.Domain.BattleModule;

namespace BridaFen.Pulse.App.Controllers
{
    public class RoundStartPhase : AbstractMonoBehaviourBattlePhase<BattleController>
    {
        private BattleAnimationTimes battleTimes;

        public override void OnEnterPhase()
        {
            Controller.ErrorReporterService.ReportMessage("> BattleHandler: OnEnterPhase RoundStartPhase");
            battleTimes = BattleAnimationTimes.Instance;

            Controller.BattleService.SyncClientRoundIndex();
            
            Controller.StartLongWaitLoading();
            Controller.BattleService.SetRoundReady(Controller.BattleService.GetCurrentTurn(), OnRoundStartReady, OnError);
        }

        private void OnRoundStartReady()
        {
            Controller.StopLongWaitLoading();
            StartCoroutine(StartupSequence());
        }

        public override void OnExitPhase()
        {
            base.OnExitPhase();
        }

        private IEnumerator StartupSequence()
        {
            // Not awaited, so the delayed camera move runs alongside the turn indicator.
            StartCoroutine(MoveCameraToPlayerSelectionPosition());
            yield return StartCoroutine(ShowTurnIndicator());

            // The round is added only after the indicator finishes, right before FinishPhase moves
            // on.
            Controller.BattleService.AddNextBattleRound();
            Controller.SetNextRoundTurn();
            
            Controller.FinishPhase();
        }

        private IEnumerator MoveCameraToPlayerSelectionPosition()
        {
            yield return new WaitForSeconds(battleTimes.PlayerSelection_Start_WaitBefore);
            Controller.GetBattleCameraController().MoveCameraToPlayerSelectionPosition();
        }

        private IEnumerator ShowTurnIndicator()
        {
            yield return new WaitForSeconds(BattleAnimationTimes.Instance.Common_Half_Second);
            yield return StartCoroutine(Controller.ShowTurnIndicator());
        }

        private void OnError(IErrors error)
        {
            Controller.StopLongWaitLoading();
            Controller.ProcessError(error);
        }
    }
}
