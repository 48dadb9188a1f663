/*
 * Offers a continue through a purchase popup. It closes the result popup, reads the continue event
 * off the main thread, pushes a purchase popup wired to Continue and Quit, and holds Execute until
 * ready turns true. Continue refreshes the battle and restarts it, while Quit retreats and then
 * runs the stage events the server returns. Only the Quit path sets ready.
 */
using System.Collections;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.StageModule;
using BridaFen.MVP.Popups.Messages;
using BridaFen.Pulse.Presentation.Views.Utils;
using BridaFen.Pulse.App.LoadingModule;

namespace BridaFen.Pulse.App.Battle
{
    public class BattleSceneContinueStageEventHandler : AbstractStageEventHandler<BattleController>
    {
        /// <summary>
        /// Set false at the start of each Execute and set true only by ExecuteStageEvents, after
        /// the retreat's stage events have finished.
        /// </summary>
        private bool ready;

        public override IEnumerator Execute(IStageEvent stageEvent)
        {
            Controller.CloseBattleResultPopup();
            Controller.EnableScreenSleep(true);
            bool contentReady = false;
            IContinuePopUpStageEvent continueStageEvent = null;
            Controller.GeneralThreadPoolService.Run((doneCb) =>
            {
                continueStageEvent = stageEvent.GetContents<ContinuePopUpStageEvent>();
                contentReady = true;
                doneCb();
                return;
            });
            // Polls once a frame until the thread pool callback has filled continueStageEvent.
            while (contentReady == false)
            {
                yield return 0;
            }
            this.ready = false;
            UIPurchaseInfo purchaseInfo = Controller.PurchaseInfoFactory.Create(continueStageEvent);
            PopupRequestModel popupRequestModel = Controller.PopupRequestService.GetPurchasePopup(
                "PurchasePopup", purchaseInfo, Continue, Quit);
            Controller.PopupService.Push(popupRequestModel, LoadingType.TimeBasedSpinnerOverlay);
            while (this.ready == false)
            {
                yield return 0;
            }
        }

        void Continue()
        {
            Controller.StartLongWaitLoading(false);
            // On success the loading overlay stops and the battle logic is restarted and started
            // again; on failure the overlay stops and the error goes to the controller.
            Controller.RefreshBattle<BaseResponse>(OnRefreshBattleSuccess, OnError);
        }

        private void OnRefreshBattleSuccess(BaseResponse response)
        {
            Controller.StopLongWaitLoading();
            Controller.RestartBattleLogic();
            Controller.StartBattle();
        }

        private void OnError(IErrors error)
        {
            Controller.StopLongWaitLoading();
            Controller.ProcessError(error);
        }

        void Quit()
        {
            Controller.StartLongWaitLoading(false);
            // A retreat failure goes to the error controller with ExitBattle as its follow-up, and
            // ready stays false.
            Controller.RetreatBattle<StageEventsResponse>((retreatRespose) =>
            {
                Controller.StopLongWaitLoading();
                StartCoroutine(ExecuteStageEvents(retreatRespose.StageEvents));
            }, (error) =>
            {
                Controller.StopLongWaitLoading();
                Controller.ErrorController.ProcessError(error, Controller.ExitBattle);
            });
        }

        private IEnumerator ExecuteStageEvents(IStageEvent[] stageEvents)
        {
            yield return StartCoroutine(Controller.ExecuteStageEvents(stageEvents));
            this.ready = true;
        }
    }
}
