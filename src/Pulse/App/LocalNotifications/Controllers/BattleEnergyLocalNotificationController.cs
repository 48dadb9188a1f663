/*
 * A one-time trigger that asks the player once whether to turn on battle-energy local
 * notifications. It waits until no tutorial is running and the popup stack is empty. If the stored
 * first-time flag is still true and battle energy is below its maximum, it clears the flag and
 * pushes a yes/no popup with text from the local notification data. The answer is saved under a
 * separate key, and the coroutine waits for it.
 */
using System.Collections;
using UnityEngine;
using Zenject;
using BridaFen.Infrastructure.LocalStorage.Services;
using BridaFen.MVP.Popups.Messages;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.LocalNotificationsDataModule.Constants;
using BridaFen.Pulse.Domain.LocalNotificationsDataModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Domain.TutorialModule.Services;
using BridaFen.Pulse.Presentation.Popups;

namespace BridaFen.Pulse.App.LocalNotifications.Controllers
{
    public class BattleEnergyLocalNotificationController : NotificationPopupTrigger
    {
        [Inject]
        private IPopupRequestService                    _popupRequestService;
        [Inject]
        private IPopupService                           _popupService;
        [Inject]
        private ILoadingService                         _loadingService;
        [Inject]
        private ILocalStorageService                    _localStorageService;
        [Inject]
        private ILocalNotificationsDataService          _localNotificationsDataService;
        [Inject]
        private ITutorialService                        _tutorialService;
        [Inject]
        private IGamerService                           _gamerService;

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

            // Checked once per frame with no timeout, so the coroutine waits for as long as a
            // tutorial or popup is active.
            while (_tutorialService.IsRunningTutorial || _popupService.StackCount > 0)
                yield return null;

            // A key that was never saved reads as true, so the first eligible run asks the
            // question.
            bool showFirstTimeNotification = _localStorageService.GetBool("battle_popup_notification_enabled", true);
             
            // When energy is already full, the flag stays set and a later run checks again.
            if(showFirstTimeNotification && _gamerService.GetGamerCurrentBattleEnergy() < _gamerService.GetGamerMaxBattleEnergy())
            {

                // The flag is cleared before the popup is pushed, so the question is not asked
                // again even if no answer is given.
                _localStorageService.Save("battle_popup_notification_enabled", false);

                INotificationPopup notificationPopupData = _localNotificationsDataService.GetLocalNotificationPopupDataById(2L);

                bool ready = false;
                PopupRequestModel popupRequestModel = _popupRequestService.GetYesNoPopup(
                    "StandardPopup",
                    notificationPopupData.LocalizadTitle,
                    notificationPopupData.LocalizadDesc,
                    () =>
                    {
                        _localStorageService.Save("battle_local_notification_enabled", true);
                        ready = true;
                    },
                    () =>
                    {
                        _localStorageService.Save("battle_local_notification_enabled", false);
                        ready = true;
                    },
                    MessageType.Information,
                    "loc_generic_accept",
                    "loc_generic_cancel"
                );
                // Pushed with the spinner overlay loading type, unlike the other triggers' popups.
                _popupService.Push(popupRequestModel, loadingType: LoadingType.SpinnerOverlay);

                while (!ready)
                    yield return null;
            }
        }
    }
}
