/*
 * Routes server-communication problems and data-model update requests to popups and recovery
 * actions. Initialize replaces the handlers on the server communication service's five callbacks
 * with this controller's methods. ProcessError picks an action from the error, or from a forced
 * override. It then shows an error popup whose close callback restarts the app, opens the store
 * page or runs the caller's action. Silent errors skip the popup. Restart clears loading, popups
 * and tutorial state before force-pushing the restart scene. A failed data-model update loops back
 * through ProcessError with a retry that repeats the whole update.
 */
using BridaFen.Common.Singleton;
using BridaFen.MVP.Popups.Messages;
using BridaFen.MVP.Scenes.Messages;
using BridaFen.Pulse.App.ApplicationModule;
using BridaFen.Pulse.App.Common;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.App.Common.SceneModelRequests;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.PulseDataModelUpdaterModule;
using BridaFen.Pulse.App.PulseDataModelUpdaterModule.Services;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.ErrorModule.Constants;
using BridaFen.Pulse.Domain.KeyValueModule.Services;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Network.Services;
using BridaFen.Pulse.Domain.TutorialModule.Services;
using UnityEngine;
using Zenject;
using BridaFen.Pulse.Domain.ErrorModule.Services;

namespace BridaFen.Pulse.App.Controllers.ErrorController
{
	public class ErrorController : IErrorController
	{
		[Inject] private IPopupRequestService _popupRequestService;
		[Inject] private IPopupService _popupService;
		[Inject] private ISceneRequestService _sceneRequestService;
		[Inject] private IDataModelService _dataModelService;
		[Inject] private IScreenNavigationService _screenNavigationService;
		[Inject] private ILoadingService _loadingService;
		[Inject] private IServerCommunicationService _serverCommunicationService;
		[Inject] private PulseDataModelUpdaterService _dmUpdateService;
		[Inject] private IKeyValueService _keyValueService;
		[Inject] private ITutorialService _tutorialService;
		[Inject] private IErrorService _errorService;
		[Inject] private ILocalizationService _localizationService;

		[PostInject]
		public void Initialize()
		{
			// Assigning null first drops every handler attached earlier, including any added by
			// other code, so calling Initialize again never stacks duplicate subscriptions.
			_serverCommunicationService.OnDataModelUpdated = null;
			_serverCommunicationService.OnAskForRetry = null;
			_serverCommunicationService.OnAskForRestart = null;
			_serverCommunicationService.OnAskForBinaryUpdate = null;
			_serverCommunicationService.OnAskForQuit = null;
			_serverCommunicationService.OnDataModelUpdated += HandleDMUpdate;
			_serverCommunicationService.OnAskForRetry += AskForRetry;
			_serverCommunicationService.OnAskForRestart += AskForRestart;
			_serverCommunicationService.OnAskForBinaryUpdate += AskForBinaryUpdate;
			_serverCommunicationService.OnAskForQuit += AskForQuit;

		}

		public void Restart()
		{
			// Forcefully remove any loading state before re-starting the application.
			_loadingService.LockLoading(locked: false);
			_loadingService.CloseAll();
			// The popup stack is emptied before navigation, so no error popup remains above the
			// restart scene.
			_popupService.ClearStack();
			_tutorialService.ResetController();
			// The request type PushAndClearStack, together with ForcePush, puts the restart scene
			// on top in place of the current navigation stack.
			SceneRequestModel request = _sceneRequestService.BuildSceneRequestModel<RestartSceneRequestModel>("RestartScene", SceneRequestType.PushAndClearStack);
			_screenNavigationService.ForcePush(request, LoadingType.TimeBasedSpinnerOverlay, false);
		}

		/// <summary>
		/// The title falls back to the localized generic error title when error.Title is null or
		/// empty, and the body falls back to LocalizedName. For example, Title "" and Body null
		/// show the loc_error_title text with the error's LocalizedName. onClose is handed to the
		/// popup as its close action.
		/// </summary>
		public void ShowPopup(IErrors error, System.Action onClose)
		{
			string title = !string.IsNullOrEmpty(error.Title) ? error.Title : _localizationService.GetStringForKey("loc_error_title");
			string body = !string.IsNullOrEmpty(error.Body) ? error.Body : error.LocalizedName;
			PopupRequestModel popupRequestModel = _popupRequestService.GetSimpleOKErrorPopup("StandardPopup", title, body, onClose);
			_popupService.Push(popupRequestModel, LoadingType.TimeBasedSpinnerOverlay, false, false, null);
		}

		/// <summary>
		/// Uses the same title and body fallbacks as ShowPopup, but builds a plain OK popup instead
		/// of the error-styled one.
		/// </summary>
		public void ShowInfoPopup(IErrors error, System.Action onClose)
		{
			string title = !string.IsNullOrEmpty(error.Title) ? error.Title : _localizationService.GetStringForKey("loc_error_title");
			string body = !string.IsNullOrEmpty(error.Body) ? error.Body : error.LocalizedName;
			PopupRequestModel popupRequestModel = _popupRequestService.GetSimpleOKPopup("StandardPopup", title, body, onClose, null, false, true);
			_popupService.Push(popupRequestModel, LoadingType.TimeBasedSpinnerOverlay, false, false, null);
		}

		public void OpenGameURL()
		{
			// QuitApp is handed to the application manager's pause actions before the store URL
			// opens, so the quit is tied to the app being paused by the external page rather than
			// run at once.
			Singleton<ApplicationManager>.instance.AddActionOnApplicationPause(QuitApp);
			string url = _keyValueService.GetStringValue("android_appstore_url");

			UnityEngine.Application.OpenURL(url);
		}

		public void QuitApp()
		{
			ApplicationQuitController.QuitApplication();
		}

		public void ProcessError(IErrors error, System.Action defaultAction = null, ErrorConstants.ErrorAction forcedAction = ErrorConstants.ErrorAction.NONE)
		{
			// NONE as forcedAction means the error's own ActionEnum decides. For example, an error
			// marked SILENT_ERROR called with forcedAction SHOW_POPUP still shows a popup.
			ErrorConstants.ErrorAction action = (forcedAction == ErrorConstants.ErrorAction.NONE) ? error.ActionEnum : forcedAction;
			// Any action not listed, including NONE coming from the error itself, shows nothing
			// and does not run defaultAction.
			switch (action)
			{
				case ErrorConstants.ErrorAction.RESTART_APP:
					ShowPopup(error, Restart);
					break;
				case ErrorConstants.ErrorAction.SHOW_GAME_PAGE:
					ShowPopup(error, OpenGameURL);
					break;
				case ErrorConstants.ErrorAction.SHOW_POPUP:
					// defaultAction may be null here, in which case closing the popup only
					// dismisses it.
					ShowPopup(error, defaultAction);
					break;
				case ErrorConstants.ErrorAction.SILENT_ERROR:
					defaultAction?.Invoke();
					break;
			}
		}

		/// <summary>
		/// Blocks input while the data model and its asset bundle load. On success the block is
		/// lifted and doneCb runs. On failure the load-data error is processed with a retry action
		/// that calls HandleDMUpdate again with the same version, URL and callback, so each retry
		/// starts a fresh blocking load.
		/// </summary>
		public void HandleDMUpdate(int dataModelVersion, string dataModelUrl, System.Action doneCb)
		{
			LoadingType loadingType = LoadingType.BlockInput;
			_loadingService.StartLoading(loadingType, null, null);
			_dmUpdateService.LoadDataModelAndWaitForAssetBundle(dataModelVersion, dataModelUrl, () =>
			{
				_loadingService.StopLoading(loadingType, LoadingSystemType.All);
				if(doneCb != null)
				{
					doneCb();
					// Both lambdas share this captured doneCb, so clearing it makes a repeated
					// success callback a no-op.
					doneCb = null;
				}
			}, () => {
				ProcessError(_errorService.GetLoadDataError(), () => { HandleDMUpdate(dataModelVersion, dataModelUrl, doneCb); });
				// The retry lambda reads doneCb when it runs, so it passes on whatever value the
				// shared variable holds at that moment.
				_loadingService.StopLoading(loadingType, LoadingSystemType.All);
			});
		}

		public void AskForRetry(IErrors error, System.Action doneCb)
		{
			ShowPopup(error, () =>
			{
			// During a tutorial, closing the retry popup restarts the whole app instead of letting
			// the caller retry.
			if (_tutorialService.IsRunningTutorial)
			{
				Restart();
				return;
			}

				if(doneCb != null)
				{
					doneCb();
					doneCb = null;
				}
			});
		}

		public void AskForRestart(IErrors error)
		{
			ShowPopup(error, Restart);
		}

		public void AskForBinaryUpdate(IErrors error)
		{
			// Overwrites Title on the passed error object itself, so the caller's error also
			// carries the update title afterwards.
			error.Title = _localizationService.GetStringForKey("loc_error_code_412_title");
			ShowInfoPopup(error, OpenGameURL);
		}

		public void AskForQuit(IErrors error)
		{
			// The generic title replaces any title the error carried, and closing the popup quits
			// the app.
			string title = _localizationService.GetStringForKey("loc_error_title");
			error.Title = title;
			ShowInfoPopup(error, QuitApp);
		}
	}
}
