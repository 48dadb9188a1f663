/*
 * Drives the splash screen. After injection it caps the frame rate and starts the startup
 * controller with a callback that leads to login. It also hides the loading indicator and begins
 * load-time analytics. When the scene model marks an app restart, Initialize asks the startup
 * controller to restart and then follows the same path to login. That path fades out the logo,
 * waits for any navigation request in progress and for the rest of the fade, then turns loading
 * back on and pushes the login scene.
 */
using System.Collections;
using BridaFen.MVP.Scenes.Base;
using BridaFen.MVP.Scenes.Messages;
using BridaFen.Pulse.App.Common;
using BridaFen.Pulse.App.Common.SceneModelRequests;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Infrastructure.Services.Analytics;
using DG.Tweening;
using UnityEngine;
using Zenject;
using UnityEngine.UI;
using BridaFen.Pulse.App.AudioModule;
using BridaFen.Pulse.App.Constants;

namespace BridaFen.Pulse.App.Controllers.SceneControllers
{
	public class SplashSceneController : BaseSceneController<SplashSceneModel>
	{
		[Inject]
		private IScreenNavigationService _screenNavigationService;
		[Inject]
		private IAnalyticsService _analyticsService;
		[Inject]
		private IStartupController _startupController;
		[Inject]
		private ILoadingService _loadingService;

		[SerializeField]
		private Image logo;
		[SerializeField]
		private float fadeDuration = 0.25f;

        /// <summary>
        /// Runs once after Zenject has filled the injected fields, so the services used by
        /// InitializationSequence are available here. It caps rendering at 30 frames per second
        /// before starting.
        /// </summary>
        [PostInject]
		private void Setup()
		{
            Application.targetFrameRate = 30;
			
			InitializationSequence();
		}

		/// <summary>
		/// Coordinatee different controllers in the process of loading the game here
		/// </summary>
		private void InitializationSequence()
		{
			// GoToLogin is handed to the startup controller as its completion callback; this
			// controller does not call it on this path itself.
			_startupController.Initialize(true, GoToLogin);

            _loadingService.SetLoadingActive(false);

            // Switches the analytics performance context to the splash screen, starts a LOADGAME
            // timer, then reports that game loading has begun.
            _analyticsService.SwitchPerfLibContext("Splash");
            _analyticsService.StartPerfLibTimer("LOADGAME", ANALYTICS_EVENT_CATEGORY_CONST.BILLING, "OTHER");
            _analyticsService.SendAnalyticsLoadGameStarts();
        }

		public override void Initialize()
		{
			// Only a scene model flagged as restarting the app triggers a restart; a null model or
			// a normal launch leaves the sequence started in Setup in charge.
			if (_modelData != null && _modelData.restartingApp)
			{
				Restart(PostInit);
			}
		}

		private void Restart(System.Action doneCb)
		{
			_startupController.Restart(doneCb);
		}

		private void PostInit()
		{
			GoToLogin();
		}

		private void GoToLogin()
		{
            StartCoroutine(GoToLoginCoroutine());
		}

		private IEnumerator GoToLoginCoroutine()
		{
            //unregister all callbacks _onStateFinished needs to set it again
            _startupController.OnLCDInit = null;

			float time = Time.realtimeSinceStartup;
			logo.DOFade(0, fadeDuration);
			while (_screenNavigationService.IsProcessingRequest)
			{
				// Polls once per frame until the navigation service has finished any request in
				// progress, so the login push is not issued while another is being processed.
				yield return new WaitForEndOfFrame();
			}
			// Subtracts the time already spent waiting from the fade length, so the wait covers
			// only what remains of the fade. With fadeDuration 0.25 and 0.1 s spent waiting, it
			// waits 0.15 s more; after 0.3 s the result is negative and no wait follows.
			time = fadeDuration - (Time.realtimeSinceStartup - time);
			if (time > 0)
			{
				yield return new WaitForSeconds(time);
			}

			GoToLoginScene();
		}

		private void GoToLoginScene()
		{
            // Loading is switched back on, after InitializationSequence turned it off, before the
            // login scene is pushed with no loading type of its own.
            _loadingService.SetLoadingActive(true);

			_screenNavigationService.Push(new SceneRequestModel("LoginScene"), LoadingType.None);
		}

        private void OnLoadLocalDataModelError()
        {
            ApplicationQuitController.QuitApplication();
        }

	}

}
