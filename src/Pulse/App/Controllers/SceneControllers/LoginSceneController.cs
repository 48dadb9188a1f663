/*
 * Runs the login screen. After injection it begins pre-login through the startup controller. A
 * returning user gets a locked loading overlay, a one-time device performance check, then login,
 * post-login, the required tutorial, and a push to HomeScene. For a user who is not active, local
 * storage is cleared, the performance check runs, and the new game, load game and terms buttons
 * are shown. Callbacks that may fire after the scene is unloaded compare this with null, which
 * Unity's equality operator reports as true for destroyed objects.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BridaFen.Infrastructure.ErrorReporter.Services;
using UnityEngine;
using BridaFen.MVP.Scenes.Base;
using Zenject;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.App.Factories;
using BridaFen.Pulse.App.Common;
using BridaFen.Pulse.App.Common.SceneModelRequests;
using BridaFen.Pulse.App.Services;
using LCD;
using BridaFen.Pulse.Domain.ErrorModule.Constants;
using BridaFen.Pulse.Domain.TutorialModule.Services;
using BridaFen.Pulse.Domain.Services;
using BridaFen.MVP.Scenes.Messages;
using BridaFen.MVP.Popups.Messages;
using BridaFen.Common.Singleton;
using BridaFen.Pulse.App.Controllers.ErrorController;
using BridaFen.Pulse.Infrastructure.Services.Analytics;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Infrastructure.LocalStorage.Services;
using ThriftMasterData;
using BridaFen.MVP.Common;
using BridaFen.Pulse.Domain.AudioModule;
using BridaFen.Pulse.Domain.KeyValueModule.Services;
using BridaFen.Pulse.App.Constants;

namespace BridaFen.Pulse.App.Controllers.SceneControllers
{
  public class LoginSceneController : BaseSceneController
  {
    [SerializeField] private GameObject newGameButton;
    [SerializeField] private GameObject loadGameButton;
    [SerializeField] private GameObject termsPrivacy;
    [Inject] private IStartupController _startupController;
    [Inject] private ISceneRequestService _sceneRequestService;
    [Inject] private IScreenNavigationService _screenNavigationService;
    [Inject] private IErrorReporterService _reporterService;
    [Inject] private ILocalStorageService _localStorageService;
    [Inject] private IErrorController _errorController;
    [Inject] private ILoadingService _loadingService;
    [Inject] private ITutorialService _tutorialService;
    [Inject] private IAnalyticsService _analyticsService;
    [Inject] private CoroutineFactory _routineRunner;
    [Inject] private IPopupRequestService _popupRequestService;
    [Inject] private IPopupService _popupService;
    [Inject] private IKeyValueService _keyValueService;

    private bool tutorialReady;
    private float framerate;
    private string sceneName = string.Empty;
    private LoadingType loadingType = LoadingType.SpinnerOverlay;

    private void Awake()
    {
      // The back button is enabled on entry; OnTutorialFinished turns it off again.
      SingletonUnit<AndroidButtonController>.instance.SetEnabled(true);
      // The first-login buttons stay hidden until pre-login decides the user is not active.
      EnableFirstLoginButtons(false);
    }

    private void StartLoading ()
    {
      // Starts and locks the overlay; StopLoading undoes the two steps in reverse order.
      _loadingService.StartLoading(loadingType);
      _loadingService.LockLoading(true);
    }

    private void StopLoading ()
    {
      _loadingService.LockLoading(false);
      _loadingService.StopLoading(loadingType);
    }

    /// <summary>
    /// Zenject calls this after filling the injected fields, so every service is available here.
    /// </summary>
    [PostInject]
    private void Setup()
    {
      // Stored for WaitForStableSceneState, which later checks whether this scene is still the
      // current one.
      sceneName = SceneName;
      // The transaction opened here is closed in OnPreLogin.
      _reporterService.BeginTransaction("PreLogin");
      _startupController.Initialize(false);
      _startupController.PreLogin(OnPreLogin);
    }
		
    private void OnPreLogin(bool activeUser)
    {
      //This "if" is true on slow machines if the scene is unloaded before the callback is called.
      if (this == null)
        return;

      // The injected fields are null-checked because the callback can arrive late.
      if (_reporterService != null)
        _reporterService.EndTransaction("PreLogin");

      if (activeUser)
      {
        StartLoading();
        // Login waits for the quality check, which spans many frames; the lambda checks this
        // against null again before calling Login.
        StartCoroutine(SetDeviceQuality(() => {
          if(this != null && _startupController != null)
            _startupController.Login(OnLogin);
        }));
      }
      else
      {
        // Local storage is cleared before SetDeviceQuality reads AUTO_BEST_QUALITY_LEVEL from the
        // same storage.
        if(_localStorageService != null)
          _localStorageService.DeleteAll();
        StartCoroutine(SetDeviceQuality(() => {
          if (this != null){ EnableFirstLoginButtons(true); };
        }));
      }
    }

    private void OnLogin()
    {
      // Continues the chain Login → PostLogin → PlayTutorialOrGoToHome, which is shared by
      // returning users and new games.
      _startupController.PostLogin(PlayTutorialOrGoToHome);
    }

    private void EnableFirstLoginButtons(bool enable)
    {
      newGameButton.SetActive(enable);
      loadGameButton.SetActive(enable);
      termsPrivacy.SetActive(enable);

      // Showing the buttons also unlocks and stops the overlay, including after a failed account
      // load.
      if (enable)
        StopLoading();
    }

    public void OnStartNewGame()
    {
      // The buttons hide while login runs, and OnLogin then takes the same post-login path as a
      // returning user.
      EnableFirstLoginButtons(false);
      _startupController.Login(OnLogin);
    }

    public void OnLoadGame()
    {
      // The outcome is routed to OnLoadGameComplete or OnLoadGameError.
      _startupController.LoadAccount(OnLoadGameComplete, OnLoadGameError);
    }

    public void OnTermsOfUse()
    {
      Application.OpenURL("http://legal.studio.example/terms");
    }

    public void OnPrivacyPolicy()
    {
      Application.OpenURL("http://legal.studio.example/privacy");
    }

    private void OnLoadGameComplete(bool success)
    {
      // A successful load is shown through the error controller with RESTART_APP; a result of
      // false does nothing.
      if (success)
      {
        var errors = new Errors ();

        errors.Title = "Load Successful";
        errors.Body = "Please restart";

        _errorController.ProcessError(errors, null, ErrorConstants.ErrorAction.RESTART_APP);
      }
    }

    private void OnLoadGameError(LCDError error)
    {
      // CANCEL and ERROR both force a restart, FAILED shows the buttons again, and any other error
      // type is ignored.
      if (error.errorType == LCDError.ErrorType.CANCEL ||
          error.errorType == LCDError.ErrorType.ERROR)
      {
        var errors = new Errors();

        errors.Title = "Connection Error";
        errors.Body = "Please restart";

        _errorController.ProcessError(errors, null, ErrorConstants.ErrorAction.RESTART_APP);
      }
      else if (error.errorType == LCDError.ErrorType.FAILED)
      {
        EnableFirstLoginButtons(true);
      }
    }

    private void PlayTutorialOrGoToHome()
    {
      SendAnalytics();

      // The tutorial service calls OnTutorialFinished when done; the stop coroutine runs on the
      // injected CoroutineFactory rather than on this component.
      _tutorialService.PlayRequiredTutorial(OnTutorialFinished);
      _routineRunner.StartCoroutine(StopLoadingCoroutine());
    }
    
    private IEnumerator StopLoadingCoroutine ()
    {
      // Waits one frame, then stops the overlay; if the tutorial has already finished by then, the
      // overlay is locked again ahead of the HomeScene push.
      yield return 0;
      StopLoading ();
      
      if (tutorialReady)
      {
        _loadingService.LockLoading(true);
        yield break;
      }
    }

    private void OnTutorialFinished()
    {
      // StopLoadingCoroutine reads this flag.
      tutorialReady = true;

      _routineRunner.StartCoroutine(WaitForStableSceneState());
      // Turns the back button off once the tutorial is done.
      SingletonUnit<AndroidButtonController>.instance.SetEnabled(false);
    }

    private IEnumerator WaitForStableSceneState()
    {
      // Waits until no navigation request is in progress before pushing.
      while (_screenNavigationService.IsProcessingRequest)
      {
        yield return null;
      }
      // If the login scene is still current, the push uses BlackScreen; if a tutorial scene
      // replaced it, the push uses no loading screen.
      LoadingType loadingType = _screenNavigationService.IsCurrentScene(sceneName) ?LoadingType.BlackScreen : LoadingType.None;
      _screenNavigationService.LoadPersistingScenesAndPush(_sceneRequestService.BuildSceneRequestModel<HomeSceneRequestModel>("HomeScene", SceneRequestType.Push), loadingType);
    }

    private void SendAnalytics()
    {
      //LOAD GAME TIME
      _analyticsService.StopPerfLibTimer(
        AnalyticsConstants.TimerName.LOADGAME,
        1, 
        AnalyticsConstants.LoadGameFlow.OTHER);

      // Also reports whether the startup controller considers this a first-time user.
      _analyticsService.SendAnalyticsLoadGameEnds(AnalyticsConstants.LoadGameFlow.OTHER,
                                                  AnalyticsConstants.LoadGameStep.LOADGAMEEND,
                                                  _startupController.FirstTimeUser);
    }

    public override void HandleBackButton(out bool handled)
    {
      // Marked handled; Yes quits and No (null) only closes the popup.
      handled = true;
      PopupRequestModel request = _popupRequestService.GetYesNoPopup("StandardPopup", "Quit", "Are you sure that you want to leave the application?", ApplicationQuitController.QuitApplication, null);
      _popupService.Push(request, LoadingType.TimeBasedSpinnerOverlay);
    }

	private IEnumerator SetDeviceQuality(Action doneCb)
	{
		// -1 is the default for a key that is not yet stored, so any saved result, 0 or 1, skips
		// the measurement.
		var qualityDefined = _localStorageService.GetInt(LocalStorageConstants.AUTO_BEST_QUALITY_LEVEL, -1) != -1;

		if (!qualityDefined)
		{
			var dpi = Screen.dpi;
			yield return StartCoroutine(Stress());
			var performanceLimit = _keyValueService.GetFloatValue(KeyValue.PERFORMANCE_LIMIT);
			// Compares the frame rate measured by Stress with the PERFORMANCE_LIMIT value; for
			// example, a limit of 25 with a measured 28 counts as high spec and saves 1.
			var highSpec = framerate >= performanceLimit;

			Debug.Log("========================================== PerformanceChecker.Frames: " + framerate);
			Debug.Log("========================================== PerformanceChecker.Dpi: " + dpi);

			if (highSpec)
			{
				Debug.Log("========================================== PerformanceChecker.Result: HighEndDevice");
				// Convert.ToInt32 stores true as 1 and false as 0.
				_localStorageService.Save(LocalStorageConstants.AUTO_BEST_QUALITY_LEVEL, Convert.ToInt32(true));
			}
			else
			{
				Debug.Log("========================================== PerformanceChecker.Result: LowEndDevice");
				_localStorageService.Save(LocalStorageConstants.AUTO_BEST_QUALITY_LEVEL, Convert.ToInt32(false));
			}

			// Sent only when a measurement actually ran.
			_analyticsService.SendAnalytics("TECH", "PERFPROFILE", new Dictionary<string, object>
			{
				{ "high_spec", highSpec },
				{ "fps", framerate },
				{ "dpi", dpi }
			});
		}

		// Runs whether or not the measurement ran.
		doneCb();
	}

	public IEnumerator Stress()
	{
		// Raises the target rate for the test, then skips two frames before timing starts.
		Application.targetFrameRate = DesignConstants.MAIN_FRAMERATE;
		yield return 0;
		yield return 0;

		var frameCounter = 0;
		var timeCounter = 0f;

		// Samples MAIN_FRAMERATE frames, each loaded with 40 scene-wide FindObjectOfType searches.
		for (var i = 0; i < DesignConstants.MAIN_FRAMERATE; i++)
		{
			for (var k = 0; k < 40; k++)
			{
				FindObjectOfType<BattleSceneController>();
			}

			// Adds up the duration of each sampled frame.
			timeCounter += Time.deltaTime;
			frameCounter++;
			yield return 0;
		}

		// The average fps is frames divided by seconds: for example, 60 frames taking 2.0 s give
		// 30. Afterwards the target rate drops to ANIMATION_FRAMERATE.
		framerate = frameCounter / timeCounter;
		Application.targetFrameRate = DesignConstants.ANIMATION_FRAMERATE;
	}
  }
}
