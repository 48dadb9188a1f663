/*
 * Polls the PvP service for season state on a timer and, when a season has ended, shows one result
 * popup per season result in sequence. ShouldShowLoopNotification gates each check and
 * ShowLoopNotification performs it; the one-time notification does nothing. Ready and requesting
 * are shared between the loop coroutine and the request callbacks. The coroutine waits until a
 * callback, or the last popup, sets Ready back to true.
 */
using System.Collections;
using BridaFen.MVP.Popups.Messages;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.PvpModule;
using BridaFen.Pulse.Domain.PvpModule.Services;
using BridaFen.Pulse.Domain.TutorialModule.Services;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.Pvp
{
    public class PvpNotificationController : NotificationPopupTrigger
    {
        [Inject]
        private IPopupRequestService _popupRequestService;
        [Inject]
        private IPopupService _popupService;
        [Inject]
        private IPvpService _pvpService;
        [Inject]
        private ITutorialService _tutorialService;

        /// <summary>
        /// Cleared when a loop notification starts. Set again when its request fails, finds no
        /// season end, or finishes showing all season popups.
        /// </summary>
        private bool Ready = true;

        private bool requesting;

        [SerializeField]
        private float waitTime = 10f;
        private float currentTime;

        #region - NotificationPopupTrigger Functions -

        public override IEnumerator ShowOneTimeNotification()
        {
            yield break;
        }

        private void OnEnable()
        {
            // Starting at waitTime makes the first check after enabling pass at once, unless a
            // tutorial is running.
            currentTime = waitTime;
        }

        public override bool ShouldShowLoopNotification()
        {
            currentTime += Time.deltaTime;
            // Elapsed time grows by the frame delta on each call; e.g. with waitTime 10 the loop
            // fires again about 10 seconds after currentTime was reset to 0.
            return !_tutorialService.IsRunningTutorial && currentTime >= waitTime;
        }

        public override IEnumerator ShowLoopNotification()
        {
            Ready = false;
            currentTime = 0;

            // Waits until no popup is on the stack before asking the server.
            while (_popupService.StackCount > 0)
            {
                yield return 0;
            }

            if (!requesting)
            {
                requesting = true;
                _pvpService.Refresh<PvpRefreshResponse>(OnStartRequestSuccess, (IErrors error) =>{
                    Ready = true;
                    requesting = false;
                });
            }
            else
            {
                // A request is already in flight, so this run ends without waiting for it.
                Ready = true;
            }

            //after user confirm
            while (!Ready)
            {
                yield return 0;
            }
        }

        #endregion

        #region - Private Functions -

        private void OnStartRequestSuccess(PvpRefreshResponse refreshResponse)
        {
            if (refreshResponse.IsSeasonEnd)
            {
                StartCoroutine(ShowEndOfSeasonPopup(refreshResponse.SeasonResult));
            }
            else
            {
                requesting = false;
                Ready = true;
            }
        }

        public IEnumerator ShowEndOfSeasonPopup(IPvpSeasonResult[] seasonResult)
        {
            for (int i = 0; i < seasonResult.Length; i++)
            {
                yield return StartCoroutine(ShowEndOfSeasonPopup(seasonResult[i]));
            }

            requesting = false;
            Ready = true;
        }

        public IEnumerator ShowEndOfSeasonPopup(IPvpSeasonResult seasonResult)
        {
            bool popupReady = false;

            PopupRequestModel request = _popupRequestService.GetPvpSeasonResultPopup("PvpSeasonResultPopup", seasonResult, () =>
            {
                popupReady = true;
            });

            _popupService.Push(request, LoadingType.TimeBasedSpinnerOverlay, false);

            while (!popupReady)
            {
                yield return 0;
            }
        }

        #endregion
    }
}
