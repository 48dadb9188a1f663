/*
 * Runs the quest scene's tabs and its pin boards. Load starts a pin board checkup and yields until
 * the checkup succeeds or fails. Each tab entry, and each successful checkup, re-applies the
 * current tab. A pin board tab shows its completed state when no active board exists; otherwise it
 * configures the board with callbacks that start another checkup. Every such pass also refreshes
 * the badges and restarts the event countdown, and the end of that countdown triggers a checkup
 * again.
 */
using System.Collections;
using BridaFen.MVP.Scenes.Base;
using BridaFen.Pulse.App.Common.SceneModelRequests;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.Controllers.ErrorController;
using BridaFen.Pulse.App.Controllers.GamerControllers;
using BridaFen.Pulse.App.Controllers.NotificationBadges;
using BridaFen.Pulse.App.Controllers.Quests;
using BridaFen.Pulse.App.Controllers.Shop;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.LoadingModule.Quests;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.ErrorModule.Constants;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.PinboardModule.Enums;
using BridaFen.Pulse.Domain.PinboardModule.Services;
using BridaFen.PresentationStates;
using BridaFen.PresentationStates.Controllers;
using BridaFen.PresentationStates.States;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.SceneControllers
{
    public class QuestSceneController : BaseNavigationSceneController<QuestSceneModel> {

        #region References
        [Inject]
        private IPinBoardService _pinBoardService;
        [Inject]
        private IErrorController _errorController;
        [Inject]
        private ILoadingService _loadingService;
        [Inject]
        private IPopupService _popupService;
        #endregion

        #region Variables Inspector
        [SerializeField]
        private QuestSceneStateController stateController;

        [SerializeField]
        private GamerPinBoardController gamerPinBoardController;

        [SerializeField]
        private NotificationBadgeController[] badges;

        [SerializeField]
        private BasePresentationState completedTutorialPinBoardState;
        [SerializeField]
        private BasePresentationState completedEventPinBoardState;

        [SerializeField]
        private TimerController eventTimeRemainingController;
        #endregion


        #region Privates
        private bool loading;
        private BasePresentationState activeCompletedState;
        #endregion

        #region Scene Behaviour
        public override void Initialize() {
            base.Initialize();
            // Attached before EnterFirstState, so every state entry from then on goes through
            // HandleStateChange.
            stateController.OnStateEntered += HandleStateChange;
            stateController.EnterFirstState(_modelData.startTabIdx);

            // Closes any shop popup that is still open when this scene initializes.
            var shopController = _popupService.GetActiveController<ShopPopupController>();
            if (shopController != null) {
                shopController.Close();
            }
        }

        public override IEnumerator Load() {
            loading = true;
            PinBoardCheckup();
            // Polls once per frame until one of the checkup callbacks clears the flag.
            while(loading) {
                yield return null;
            }
        }
        #endregion

        private void HandleStateChange(QuestSceneTabType newState, QuestSceneTabType prevState = QuestSceneTabType.Daily) {
            switch(newState) {
                case QuestSceneTabType.Daily:
                    // The daily tab needs no pin board work, but it still falls through to the
                    // badge refresh below.
                    break;
                case QuestSceneTabType.PinBoard:
                    SetPinBoard(PinBoardType.TUTORIAL);
                    break;
                case QuestSceneTabType.Event:
                    SetPinBoard(PinBoardType.EVENT);
                    break;
            }

            RefreshBadges();
        }

        private void SetPinBoard(PinBoardType type) {
            var pinBoard = _pinBoardService.GetActivePinBoard(type);
            // A missing board and an inactive board are treated the same way: the tab shows its
            // completed state.
            if(pinBoard == null || !pinBoard.IsActive) {
                
                switch(type) {
                    case PinBoardType.TUTORIAL:
                        activeCompletedState = completedTutorialPinBoardState;
                        break;
                    case PinBoardType.EVENT:
                        activeCompletedState = completedEventPinBoardState;
                        break;
                }

                activeCompletedState.EnterState();
            } else {
                // Leaves any completed state before a live board is configured, so the two are not
                // shown at once.
                if (activeCompletedState!=null) {
                    activeCompletedState.ExitState();
                    activeCompletedState = null;
                }
                // Both callbacks handed to the board lead to a new checkup.
                gamerPinBoardController.Configure(pinBoard, CheckupAndRefresh, CheckupAndReplace);
            }
        }

        private void RefreshBadges() {
            for (var i = 0; i < badges.Length; i++) {
                badges[i].Refresh();
            }
            SetEventTimeRemaining();
        }

        private void SetEventTimeRemaining() {
            var eventPinBoard = _pinBoardService.GetActiveEventPinBoardModel();
            // Without an active event board, the countdown is left as it is.
            if (eventPinBoard == null) return;

            eventTimeRemainingController.StartTimer(eventPinBoard.TimeRemaining);
            // When the countdown ends a new checkup runs, and on success that checkup restarts
            // this timer.
            eventTimeRemainingController.ResetOnTimerFinished(PinBoardCheckup);
        }

        private void PinBoardCheckup() {
            _loadingService.StartLoading(LoadingType.SpinnerOverlay);
            _pinBoardService.PinBoardCheckup(HandlePinBoardCheckupSuccess, HandleErrors);
        }

        private void HandlePinBoardCheckupSuccess() {
            // Re-applies whichever tab is current now, so its board reflects the checkup result.
            HandleStateChange(stateController.CurrentStateKey, QuestSceneTabType.Daily);
            _loadingService.StopLoading(LoadingType.SpinnerOverlay);
            // Releases the wait in Load.
            loading = false;
        }

        private void HandleErrors(IErrors errors) {
            // Errors also end the wait in Load, so the scene does not hang. The spinner started by
            // the checkup is stopped here as well.
            _loadingService.StopLoading(LoadingType.SpinnerOverlay);
            loading = false;
            _errorController.ProcessError(errors);
        }

        /// <summary>
        /// Both handlers only run a new checkup; the pin board controller decides when each one is
        /// called.
        /// </summary>
        private void CheckupAndRefresh() {
            PinBoardCheckup();
        }

        private void CheckupAndReplace() {
            PinBoardCheckup();
        }
    }
}
