/*
 * Shows a one-time popup that offers energy local notifications. It waits until no tutorial is
 * running and the popup stack is empty. If the stored flag is still true (true by default) and the
 * gamer's energy is below the maximum, it clears the flag and pushes a yes/no popup built from
 * local notification data. The answer is saved as the energy notification setting, and the
 * coroutine does not finish until an option is picked. The loop notification hooks do nothing.
 */
using System.Collections;

using UnityEngine;

using Zenject;

using BridaFen.MVP.Popups.Messages;

using BridaFen.Infrastructure.LocalStorage.Services;

using BridaFen.Pulse.Presentation.Popups;

using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Domain.TutorialModule.Services;
using BridaFen.Pulse.Domain.LocalNotificationsDataModule;
using BridaFen.Pulse.Domain.LocalNotificationsDataModule.Services;

using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.App.Controllers.Common;

namespace BridaFen.Pulse.App.LocalNotifications.Controllers {
  public class EnergyLocalNotificationController : NotificationPopupTrigger {
    // Injected services
    [Inject]
    IPopupRequestService _popupRequestService;
    [Inject]
    IPopupService _popupService;
    [Inject]
    ILoadingService _loadingService;
    [Inject]
    ILocalStorageService _localStorageService;
    [Inject]
    ILocalNotificationsDataService _localNotificationsDataService;
    [Inject]
    ITutorialService _tutorialService;
    [Inject]
    IGamerService _gamerService;

    // Public methods
    public override bool ShouldShowLoopNotification() {
      return false;
    }

    public override IEnumerator ShowLoopNotification() {
      yield break;
    }

    public override IEnumerator ShowOneTimeNotification() {
      // Polls once per frame so the popup does not overlap a tutorial or another popup.
      while(_tutorialService.IsRunningTutorial || _popupService.StackCount > 0) {
        yield return 0;
      }

      bool showFirstTimeNotification = _localStorageService.GetBool("energy_popup_notification_enabled", true);

      if(showFirstTimeNotification && _gamerService.GetGamerCurrentEnergy() < _gamerService.GetGamerMaxEnergy()) {
        // The flag is cleared before the popup is pushed, so later runs skip it whatever the
        // answer.
        _localStorageService.Save("energy_popup_notification_enabled", false);
        
        INotificationPopup notificationPopupData = _localNotificationsDataService.GetLocalNotificationPopupDataById(
          1L
        );

        // Either button sets this, so the loop below can wait for the choice.
        bool ready = false;

        PopupRequestModel popupRequestModel = _popupRequestService.GetYesNoPopup(
          "StandardPopup",
          notificationPopupData.LocalizadTitle,
          notificationPopupData.LocalizadDesc,
          () => {
            // Accept turns the energy local notification setting on, and cancel turns it off.
            _localStorageService.Save("energy_local_notification_enabled", true);
            ready = true;
          },
          () => {
            _localStorageService.Save("energy_local_notification_enabled", false);
            ready = true;
          },
          MessageType.Information,
          "loc_generic_accept",
          "loc_generic_cancel"
        );

        _popupService.Push(popupRequestModel, LoadingType.SpinnerOverlay);

        // Keeps the caller's coroutine waiting until a button is pressed.
        while(!ready) {
          yield return 0;
        }
      }
    }
  }
}
