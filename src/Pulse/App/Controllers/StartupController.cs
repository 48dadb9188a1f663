/*
 * Runs the app's startup: one-time engine and service setup, an internet ping with retries, LCD
 * initialization, and then the pre-login, login and post-login steps that callers run in that
 * order. Initialize adds the OnLCDInit handlers and starts LCD setup. PostLCDSequence fires
 * OnLCDInit once a non-null token arrives, and on first-time initialization that also starts error
 * reporter setup. PreLogin loads the embedded data model, calls the login service's pre-login and
 * then loads master data. Login saves the gamer, recovers stage state, refreshes the guild and
 * syncs the wallet before its callback runs, and PostLogin waits by coroutine until master data
 * and asset bundles are ready.
 */
using BridaFen.Common.Singleton;
using BridaFen.Infraestructure.SocialeModule.Services;
using BridaFen.Infrastructure.AdjustModule.Services;
using BridaFen.Infrastructure.ErrorReporter.Services;
using BridaFen.Infrastructure.LocalStorage.Services;
using BridaFen.Pulse.App.ApplicationModule;
using BridaFen.Pulse.App.Common;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.App.Controllers.ErrorController;
using BridaFen.Pulse.App.Factories;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.LocalNotifications.Controllers;
using BridaFen.Pulse.App.PulseDataModelUpdaterModule.Services;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.Network.Services;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.Services;
using LCD;
using System;
using System.Collections;
using System.Diagnostics;
using UnityEngine;
using Zenject;
using BridaFen.Infrastructure.AssetBundles;
using BridaFen.Pulse.Domain.App.LCDControllers;
using BridaFen.Pulse.Domain.BankModule.Services;
using BridaFen.Pulse.Domain.ErrorModule.Services;
using BridaFen.Pulse.Domain.GamerModule.Services;
using BridaFen.Pulse.Domain.GuildModule.Services;
using BridaFen.Pulse.Domain.LoginModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.StageModule.Services;
using BridaFen.Pulse.App.ChatModule.Services;
using BridaFen.UnityTraceLogger;
using BridaFen.ThreadExecutionModule;
using BridaFen.HelpShiftWrapper;
using BridaFen.Pulse.Domain.LCDModule.Models;
using BridaFen.GuildModule;
using System.Collections.Generic;
using BridaFen.Pulse.Domain.ErrorModule.Constants;

namespace BridaFen.Pulse.App.Controllers
{
	public class StartupController : IStartupController
	{
		[Inject]
		private LCDController _lcdController;
		[Inject]
		private IServerCommunicationService _serverCommunicationService;
		[Inject]
		private ILoginService _loginService;
		[Inject]
		private IGamerService _gamerService;
		[Inject]
		private IStageService _stageService;
		[Inject]
		private IGamerSyncService _gamerSyncService;
		[Inject]
		private IBankService _bankService;
		[Inject]
		private IErrorReporterService _errorReporterService;
		[Inject]
		private CoroutineFactory _routineRunner;
		[Inject]
		private IErrorController _errorController;
		[Inject]
		private IErrorService _errorService;
		[Inject]
		private ILoadingService _loadingService;
		[Inject]
		private IThreadExecutionService _threadExecutionService;
		[Inject]
		private LocalNotificationsController _localNotificationController;
		#region Adjust
		[Inject]
		private AdjustService _adjustService;
		#endregion
		[Inject]
		private PulseDataModelUpdaterService _dmUpdateService;
		[Inject]
		private ILocalStorageService _localStorageService;
		[Inject]
		private ISocialService _socialModule;
		[Inject]
		private IChatConfigurationService _chatConfigurationService;
		[Inject]
		private IPulseGuildService _guildService;
		[Inject]
		private IDeviceInfoService _deviceInfoService;

		/// <summary>
		/// Every StartLoading and StopLoading call in this class passes this value, so each stop
		/// targets the spinner overlay started here.
		/// </summary>
		private LoadingModule.LoadingType loadingType = LoadingType.SpinnerOverlay;

		public bool IsLCDInitialized { get { return _lcdController.IsInitialized; } }

		public bool FirstTimeUser { get { return _loginService.FirstTimeUser; } }
		
		/// <summary>
		/// Each stored callback is overwritten by the latest call to its step and invoked later,
		/// once that step's asynchronous work succeeds.
		/// </summary>
		private Action<bool> onPreLoginCallback;
		private Action onLoginCallback;
		private Action onPostLoginCallback;
		/// <summary>
		/// Only OnMasterDataLoadSuccess sets this. CheckIfStartupHasFinished polls it, so PostLogin
		/// can't finish until PreLogin's master data load has succeeded.
		/// </summary>
		private bool dataModelReady = false;
		/// <summary>
		/// The initialization ping and the error reporter ping share this counter.
		/// InternalInitialization and InternalSetupErrorReporter reset it to 0.
		/// </summary>
		private int currentRetries = 0;
		private bool firstTimeInitialization = false;

		public void Initialize(bool firstTime, Action onInitialize)
		{
			firstTimeInitialization = firstTime;
			// Handlers are added only on first-time initialization, so repeated calls don't stack
			// them.
			if (firstTimeInitialization)
			{
				OnLCDInit += onInitialize;
				OnLCDInit += SetupErrorReporter;
			}

			InternalInitialization ();

			// The ping coroutine runs at the same time as LCD initialization, which SetupLCD has
			// already started on first-time initialization.
			StartCheckInternetDuringInitializationSequence ();
		}

		private void StartCheckInternetDuringInitializationSequence()
		{
			// A successful ping needs no action here, so null is passed. Only failures go to
			// OnInitializationPingError, which calls this method again to retry.
			CheckInternetConnectionAndExecuteCallback (null, OnInitializationPingError);
		}

		private void CheckInternetConnectionAndExecuteCallback(Action OnSuccess, Action OnError)
		{
			_routineRunner.StartCoroutine (_deviceInfoService.PingCoroutine (OnSuccess, OnError));
		}

		private void InternalInitialization()
		{
			currentRetries = 0;
			_serverCommunicationService.Reset();
			// Clearing these delegates drops handlers left from an earlier run. On first-time
			// initialization, SetupLCD then subscribes each handler exactly once.
			_lcdController.OnTokenUpdated = null;
			_lcdController.OnError = null;

			if (firstTimeInitialization)
			{
				SetTrace();
				SetFrameRate();
				SetActionsOnAwakeComponent();
				SetupAdjust();
				DisableMultitouch();
				SetupLCD();
			}
		}

		private void OnPingError(Action OnRetry, Action OnError)
		{
			// Starting from 0, the first three failed pings raise the count to 1, 2 and 3 and call
			// OnRetry. The fourth failure finds 3, which is not below 3, and calls OnError.
			if (currentRetries < 3)
			{
				currentRetries++;
				if (OnRetry != null)
					OnRetry ();
			}
			else
			{
				if (OnError != null)
					OnError ();
			}
		}

		private void OnInitializationPingError()
		{
			// Once the LCD controller is initialized, a failed ping no longer blocks startup, so
			// retrying stops.
			if (IsLCDInitialized) {
				return;
			}
			// When retries run out, the LCD handlers and pending OnLCDInit callbacks are dropped,
			// so a late token can't continue startup, and the error screen is shown instead.
			OnPingError (StartCheckInternetDuringInitializationSequence, () => {
				_lcdController.OnError -= LCDError;
				_lcdController.OnTokenUpdated -= PostLCDSequence;
				OnLCDInit = null;
				ShowLCDError("Internet Not Available");
			});
		}

		private void DisableMultitouch()
		{
			Input.multiTouchEnabled = false;	
		}

		private void SetFrameRate()
		{
			Application.targetFrameRate = 30;
		}

		private void SetTrace()
		{
			Trace.AutoFlush = true;
			UnityTraceListenerInstaller.Install(LogLevelType.Debug | LogLevelType.Info | LogLevelType.Warning | LogLevelType.Error, null, "[{0}] {1}");
		}

		private void SetupLCD()
		{
			// Handlers are attached before Initialize so that a token or error raised during
			// initialization reaches them.
			_lcdController.OnTokenUpdated += PostLCDSequence;
			_lcdController.OnError += LCDError;
			_lcdController.Initialize();
		}

		private void SetupLocalNotifications()
		{
			_localNotificationController.SetupLocalNotifications();
		}

		private void SetActionsOnAwakeComponent()
		{
			Singleton<ApplicationManager>.instance.Initialize();
		}

		public void SetDataObject (System.Object dataObject)
		{
		}

		/// <summary>
		/// Disposes the asset bundle manager and resets server communication before requesting a
		/// fresh LCD token. onComplete is handed to the token refresh coroutine.
		/// </summary>
		public void Restart (Action onComplete)
		{
			AssetBundleManager.instance.Dispose ();
			ResetSuperNovaService ();
			RefreshLCDToken (onComplete);
		}

		private void SetupErrorReporter()
		{
			// The error reporter is initialized only after a successful ping. A failed ping
			// retries through OnPingError.
			CheckInternetConnectionAndExecuteCallback (InternalSetupErrorReporter, OnErrorReporterInitializationPingError);
		}

		private void InternalSetupErrorReporter()
		{
			currentRetries = 0;
			var buildHash = AppConfig.buildShortHash;
			var buildDate = AppConfig.buildDate;
			var clientToken = AppConfig.ErrorReporterToken;
			var clientVersion = AppConfig.clientVersion;

			this._errorReporterService.Init (clientToken, clientVersion, buildHash, buildDate);
		}

		private void OnErrorReporterInitializationPingError()
		{
			OnPingError (SetupErrorReporter, () => {
				// After the retries are used up, this exception is thrown from inside the ping
				// error callback, not returned to any caller of SetupErrorReporter.
				throw new OperationCanceledException("[StartupController] ErrorReporter couldn't be initialized due to network problems");});
		}

		private void SetupAdjust()
		{
			_adjustService.StartAdjust();
		}

		public Action OnLCDInit { get; set; }

		public void LoadAccount(Action <bool> onComplete, Action<LCDError> onError)
		{
			_loadingService.StartLoading (loadingType);
			// Both the success and the error path stop the overlay before forwarding the LCD
			// result.
			_lcdController.LoadAccount(onValue => {
									    _loadingService.StopLoading(loadingType, LoadingSystemType.All);
										onComplete(onValue);
									}, onValue => {
										_loadingService.StopLoading(loadingType, LoadingSystemType.All);
										onError(onValue);
									});
		}

		private void RefreshLCDToken(Action onComplete)
		{
			_routineRunner.StartCoroutine(_lcdController.RefreshTokenCoroutine(onComplete));
		}

		private void PostLCDSequence(string token)
		{
			_loadingService.StopLoading(loadingType, LoadingSystemType.All);
			// Both handlers are removed, so only one token or error is handled per setup. With a
			// null token, OnLCDInit is neither invoked nor cleared.
			_lcdController.OnTokenUpdated -= PostLCDSequence;
			_lcdController.OnError -= LCDError;

			if (token != null)
			if (OnLCDInit != null) {
				OnLCDInit();
				OnLCDInit = null;
			}
		}

		public void LCDError(string msg)
		{
			// Unsubscribing here means a later token won't also run PostLCDSequence after the
			// error has been shown.
			_lcdController.OnError -= LCDError;
			_lcdController.OnTokenUpdated -= PostLCDSequence;

			ShowLCDError (msg);
		}

		private void ShowLCDError(string msg)
		{
			// Switches to the main thread and loads the embedded data model first. Only after that
			// load succeeds is the start error built from msg. If the load fails, the app quits.
			_threadExecutionService.ExecuteOnMainThread (() => {
				_dmUpdateService.LoadEmbeddedDataModel (() => {
					IErrors error = _errorService.GetStartError(msg);
					_errorController.ProcessError(error, null, ErrorConstants.ErrorAction.NONE);
				}, OnLoadLocalDataModelError);
            });
        }

        public void PreLogin (Action<bool> callback)
		{
			onPreLoginCallback = callback;
			// The embedded data loads first, and its success handler starts the overlay and the
			// server pre-login call.
			_dmUpdateService.LoadEmbeddedDataModel (onSuccessCallback: OnLoadLocalDataModelSuccess, onErrorCallback: OnLoadLocalDataModelError);
		}

		private void OnLoadLocalDataModelSuccess()
		{
			_loadingService.StartLoading (loadingType);
			_loginService.PreLogin<PreLoginResponse>(OnPreLogin, OnPreLoginError);
		}

		private void OnLoadLocalDataModelError()
		{
			ApplicationQuitController.QuitApplication();
		}

		private void OnPreLogin(PreLoginResponse result)
		{
			// The pre-login response supplies the master data version and URL. The caller receives
			// ActiveUser only after that data has loaded. On failure, the error controller gets a
			// callback that reruns this method with the same response.
			_dmUpdateService.LoadDataModel (dataVersion: result.DataVersion, url: result.DataURL, onSuccessCallback: () => { 
				OnMasterDataLoadSuccess();
				if (onPreLoginCallback != null)
					onPreLoginCallback (result.ActiveUser);
			}, onErrorCallback: () => {
				OnMasterDataLoadError(() => { OnPreLogin(result); });
			});
		}

		private void OnPreLoginError(IErrors error)
		{
			_loadingService.StopLoading (loadingType, LoadingSystemType.All);
			ProcessError(error);
		}

		public void Login (Action callback)
		{
			_loadingService.StartLoading (loadingType);
			onLoginCallback = callback;
			_loginService.Login<LoginResponse>(OnLoginSuccess, OnLoginError);
		}

		/// <summary>
		/// The gamer is saved before GetCurrentGamer is read, and its id becomes the error
		/// reporter's user name. Completion then runs through RecoverPlayerState, a guild refresh
		/// and SyncWallet, ending in the IASCBalance overload that stops the overlay and calls the
		/// Login callback.
		/// </summary>
		private void OnLoginSuccess(LoginResponse result)
		{
			_gamerService.SaveGamer(result);
			_gamerSyncService.SaveGamerSync(result);
			SetupLocalNotifications();
			SocialLogin();
			var playerId = _gamerService.GetCurrentGamer().Id;
			_errorReporterService.SetUserName(playerId.ToString());
			var user = LCDSDK.GetCurrentUser();
			var gamer = _gamerService.GetCurrentGamer();
			HelpShiftController.instance.Init(user, gamer.Nickname, null);
			RecoverPlayerState(()=>
			{
				_guildService.Refresh<GuildResponseBase>(SyncWallet, OnLoginError);
			});
		}
		
		private void SyncWallet(GuildResponseBase resp)
		{
			// If the wallet sync fails, the error controller gets a callback that calls SyncWallet
			// again with the same guild response.
			_bankService.SyncEVBERABalance(OnLoginSuccess, (IErrors error) => { _errorController.ProcessError(error, ()=>{SyncWallet(resp);}); });
		}

		/// <summary>
		/// Ends the login chain, so onLoginCallback must already have been set by Login.
		/// </summary>
		private void OnLoginSuccess(IASCBalance balance)
		{
			_loadingService.StopLoading (loadingType, LoadingSystemType.All);
			onLoginCallback ();
		}

		private void OnLoginError(IErrors error)
		{
			_loadingService.StopLoading (loadingType, LoadingSystemType.All);
			_errorController.ProcessError (error);
		}

		public void PostLogin (Action callback = null)
		{
			onPostLoginCallback = callback;
			_routineRunner.StartCoroutine (CheckIfStartupHasFinished ());		
		}

		private void ProcessError(IErrors error, Action callback = null)
		{
			// Only the error code is kept. The shown error is the one the error service returns
			// for that code from GetDebugErrorByCode.
			ProcessError(error.ErrorCode, callback);
		}

		private void ProcessError(int errorCode, Action callback = null)
		{
			IErrors localizedError = _errorService.GetDebugErrorByCode (errorCode);
			_errorController.ProcessError (localizedError, callback);
		}

		private void OnMasterDataLoadSuccess()
		{
			_loadingService.RefreshLoadingSystem();
			dataModelReady = true;
		}
			
		private void OnMasterDataLoadError(Action callback)
		{
			IErrors error = _errorService.GetLoadDataError ();
			ProcessError(error, callback);
		}

		private void RecoverPlayerState(Action doneCb) 
		{
			// Wraps the stage service call in its own overlay start and stop. doneCb runs only on
			// success, and failures go to OnRecoverPlayerStateError.
			_loadingService.StartLoading (loadingType);
			_stageService.RecoverPlayerState (() => {
				_loadingService.StopLoading(loadingType, LoadingSystemType.All);
				doneCb();
			}, OnRecoverPlayerStateError);
		}

		private void OnRecoverPlayerStateError(IErrors error)
		{
			_loadingService.StopLoading(loadingType, LoadingSystemType.All);
			_errorController.ProcessError (error);
		}

		private void ResetSuperNovaService()
		{
			_serverCommunicationService.Reset();
		}

		private void SocialLogin() {
			// Sign-in runs only while the stored flag is true. The second callback given to SignIn
			// saves false, after which later logins skip social sign-in.
			bool social_enabled = _localStorageService.GetBool("social_enabled");
            
			if (social_enabled) {
				_socialModule.SignIn(null, () => {
					_localStorageService.Save("social_enabled", false);
				});
			}
		}

		/// <summary>
		/// Checks at the end of each frame: first until master data has loaded, then until the
		/// asset bundle manager is initialized. The post-login callback is optional.
		/// </summary>
		private IEnumerator CheckIfStartupHasFinished()
		{
			while (!dataModelReady) {
				yield return new WaitForEndOfFrame ();
			}

			while (!AssetBundleManager.instance.Initialized) {
				yield return new WaitForEndOfFrame ();
			}
			if (onPostLoginCallback != null)
			{onPostLoginCallback ();}
		}
	}
}
