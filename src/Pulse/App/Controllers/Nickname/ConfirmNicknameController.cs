/*
 * Sends a chosen nickname to the server and reports the result. RequestedName must be set first:
 * it stores the name and fills the localized confirmation message. ConfirmNickname shows a loading
 * spinner and calls the nickname service, and both result handlers stop the spinner. On success
 * OnNicknameConfirmed is raised, a rejected-name error raises OnNicknameRejected, and any other
 * error goes to the error controller.
 */
using System;

using UnityEngine;

using Zenject;

using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.ErrorModule.Constants;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.NicknameModule.Constants;
using BridaFen.Pulse.Domain.NicknameModule.Services;

using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.App.Controllers.Localizaton;
using BridaFen.Pulse.App.Controllers.ErrorController;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;

namespace BridaFen.Pulse.App.Controllers.Nickname {
  public class ConfirmNicknameController : MonoBehaviour {
    // Serialized fields
    [SerializeField]
    LocalizationController messageLocCtrl;

    // Injected services
    [Inject]
    INicknameService _nicknameService;
    [Inject]
    IPopupRequestService _popupRequestService;
    [Inject]
    IPopupService _popupService;
    [Inject]
    ILoadingService _loadingService;
    [Inject]
    IErrorController _errorController;

    // Private properties
    string requestedName;
    /// <summary>
    /// The same loading type is used to start and to stop, so the spinner shown by ConfirmNickname
    /// is the one removed.
    /// </summary>
    LoadingType loadingType = LoadingType.TimeBasedSpinnerOverlay;

    // Delegates
    public Action<string> OnNicknameConfirmed = delegate { };
    public Action<IErrors> OnNicknameRejected = delegate { };

    public string RequestedName {
      set {
        requestedName = value;

        // The name is passed as an argument to the confirmation text key.
        messageLocCtrl.LocalizeText("loc_assign_nickname_confirm", requestedName);
      }
    }

    public void ConfirmNickname() {
      _loadingService.StartLoading(loadingType, null, null);

      _nicknameService.SetNickname<SetNicknameResponse>(requestedName, HandleNicknameSetSuccess, HandleNicknameSetFailure);
    }

    // Handlers
    void HandleNicknameSetSuccess(SetNicknameResponse response) {
      _loadingService.StopLoading(loadingType, LoadingSystemType.All);

      if(OnNicknameConfirmed != null) {
        OnNicknameConfirmed(requestedName);
      }
    }

    void HandleNicknameSetFailure(IErrors error) {
      _loadingService.StopLoading(loadingType, LoadingSystemType.All);

      if(NicknameErrors.IsNameRejected(error.ErrorCode)) {
        if(OnNicknameRejected != null) {
          OnNicknameRejected(error);
        }
      } else {
        // ConfirmNickname is passed as the retry action, so a retry from the error flow resends
        // the same stored name and shows the spinner again.
        _errorController.ProcessError(error, ConfirmNickname, ErrorConstants.ErrorAction.NONE);
      }
    }
  }
}
