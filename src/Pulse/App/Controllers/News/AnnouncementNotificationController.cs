/*
 * A one-time notification trigger that shows the current gamer's announcements one after another
 * as news popups. Each item is marked read on the server, its popup is pushed, and the coroutine
 * waits for the popup's callback and then a short pause before moving on. It has no looping
 * notification.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Zenject;
using BridaFen.MVP.Popups.Messages;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.NewsModule.Services;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Presentation.Popups;
using BridaFen.Pulse.App.Controllers.ErrorController;
using BridaFen.Pulse.Domain.ErrorModule.Constants;
using BridaFen.Pulse.Domain.TutorialModule.Services;

namespace BridaFen.Pulse.App.Controllers.News
{
    public class AnnouncementNotificationController : NotificationPopupTrigger
    {
        [Inject]
        private IPopupRequestService        _popupRequestService;
        [Inject]
        private IPopupService               _popupService;
        [Inject]
        private INewsService                _newsService;
        [Inject]
        private IGamerService               _gamerService;
        [Inject]
        private IErrorController            _errorController;
        [Inject]
        private ITutorialService            _tutorialService;

        [SerializeField]
        private float waitTime = 1.0f;

        /// <summary>
        /// This trigger has no looping notification, so the loop coroutine ends at once.
        /// </summary>
        public override bool ShouldShowLoopNotification()
        {
            return false;
        }

        public override IEnumerator ShowLoopNotification()
        {
            yield break;
        }

        public override IEnumerator ShowOneTimeNotification()
        {

            List<IGamerNews> news = _gamerService.GetCurrentGamerSub().GamerAnnouncements;
            // Each popup coroutine is awaited before the next starts, so the popups appear one
            // after another.
            for (int i = 0; i < news.Count; i++)
            {
                yield return StartCoroutine(ShowNewsPopup(news[i]));
            }
        }

        private IEnumerator ShowNewsPopup(IGamerNews gamerNews)
        {

            // If a tutorial is running or any popup is already on the stack, this item is neither
            // marked read nor shown, and the loop moves on to the next item under the same check.
            if (_tutorialService.IsRunningTutorial || _popupService.StackCount > 0)
            {
                yield break;
            }

            // The read request is not awaited and has no success handler; errors go to the error
            // controller with no follow-up action.
            _newsService.MarkRead<BaseResponse>(gamerNews, null, OnMarkReadError);

            bool ready = false;
            // The popup's callback sets ready, and the loop below checks it once per frame.
            PopupRequestModel popupRequestModel = _popupRequestService.GetNewsPopup("NewsPopup", gamerNews, () =>
            {
                ready = true;
            });
            _popupService.Push(popupRequestModel, LoadingType.None);

            while (!ready)
            {
                yield return null;
            }

            // waitTime, serialized with a default of 1 second, spaces out one popup from the next.
            yield return new WaitForSeconds(waitTime);
        }

        private void OnMarkReadError(IErrors error)
        {
            _errorController.ProcessError(error, null, ErrorConstants.ErrorAction.NONE);
        }
    }
}
