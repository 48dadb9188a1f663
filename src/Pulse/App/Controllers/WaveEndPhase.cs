/*
 * Ends a wave. It empties both hands (slots returned, buffs cleared), shows loading and refreshes
 * the battle, and notifies the tutorial dispatcher on enter and exit. When the refresh succeeds in
 * a non-PvP battle and returns stage events, those events are played before the phase finishes;
 * otherwise it finishes at once. Refresh errors stop loading and go to the controller.
 */
using System.Collections;
using UnityEngine;
using BridaFen.Pulse.App.Battle;
using BridaFen.Pulse.Domain.StageModule;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.BattleModule;
using BattleConstants = BridaFen.Pulse.Domain.BattleModule.Constants.BattleConstants;
using BridaFen.Pulse.Domain.TutorialModule.Enums;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.App.Controllers
{
    public class WaveEndPhase : AbstractMonoBehaviourBattlePhase<BattleController>
    {
        public override void OnEnterPhase()
        {
            // Both hands are emptied before the refresh request, so no hand state from the
            // finished wave remains.
            EmptyHandByTeamType(BattleConstants.Team.Player);
            EmptyHandByTeamType(BattleConstants.Team.Enemy);

            Controller.StartLongWaitLoading();
            Controller.RefreshBattle<BaseResponse>(RefreshBattleWithResponse, ProcessError);
            
            Controller.TutorialBattlePhaseDispatchService.EnterPhase(TutorialBattlePhase.WAVE_END);
        }
        public override void OnExitPhase()
        {
            base.OnExitPhase();
            Controller.TutorialBattlePhaseDispatchService.ExitPhase(TutorialBattlePhase.WAVE_END);
        }

        private void EmptyHandByTeamType(BattleConstants.Team teamType)
        {
            BattleDeckController deckController = Controller.GetDeckController(teamType);
            deckController.ReturnAllHandSlots();
            deckController.ClearHandUnitsBuffs();
        }

        private void RefreshBattleWithResponse(BaseResponse baseResponse)
        {
            Controller.StopLongWaitLoading();

            // Only non-PvP battles with a StageEventsResponse play stage events; any other
            // response finishes the phase immediately.
            if (!Controller.BattleService.IsCurrentBattlePvp
                && baseResponse is StageEventsResponse stageEventsResponse)
            {
                StartCoroutine(ExecuteStageEvents(stageEventsResponse.StageEvents));
                return;
            }

            Controller.FinishPhase();
        }

        IEnumerator ExecuteStageEvents(IStageEvent[] stageEvents)
        {
            // The controller's stage events are awaited so FinishPhase runs only after they
            // complete.
            yield return StartCoroutine(Controller.ExecuteStageEvents(stageEvents));
            Controller.FinishPhase();
        }

        private void ProcessError(IErrors error)
        {
            Controller.StopLongWaitLoading();
            Controller.ProcessError(error);
        }
    }
}
