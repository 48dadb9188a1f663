/*
 * Runs the first-launch asset download. Initialize shows a popup that asks for a full or a minimal
 * download and hands the choice to the initial download service, whose progress callback drives a
 * progress bar. Writing Progress updates the bar and derives AssetsDownloaded: at 1 or more, the
 * downloading indicator turns off, the tutorial enters the INITIAL_DOWNLOAD_COMPLETE phase, and
 * the frame rate drops from the main rate set in Awake to the animation rate. A download error
 * takes the same completion path by forcing the progress to 1.
 */
using System;
using UnityEngine;
using BridaFen.Infrastructure.AssetBundles;
using BridaFen.Pulse.Domain.InitialDownload.Services;
using Zenject;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.Controllers.ErrorController;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.App.Common.SceneModelRequests;
using BridaFen.Pulse.App.UI;
using BridaFen.Pulse.Domain.InitialDownload.Enums;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Presentation.Popups;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.App.Common;
using BridaFen.MVP.Popups.Messages;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Domain.ErrorModule.Constants;
using BridaFen.Pulse.Domain.KeyValueModule.Services;
using BridaFen.Pulse.Domain.TutorialModule.Services;
using BridaFen.Pulse.Domain.TutorialModule.Enums;
using BridaFen.Pulse.App.Constants;

namespace BridaFen.Pulse.App.Controllers.SceneControllers
{
  public class InitialDownloadSceneController : BaseNavigationSceneController
  {
    [SerializeField] private OnOffState downloadingState;					
    [SerializeField] private ProgressBarController progressBar;

    [Inject] private IInitialDownloadService _initialDownloadService;
    [Inject] private IErrorController _errorController;
    [Inject] private IPopupRequestService _popupRequestService;
    [Inject] private IPopupService _popupService;
    [Inject] private ILocalizationService _localizationService;
    [Inject] private ITutorialBattlePhaseDispatchService _tutorialBattlePhaseDispatchService;

    protected override void Awake()
    {
      base.Awake();
      // Runs at MAIN_FRAMERATE while downloading; AssetsDownloaded lowers the rate to
      // ANIMATION_FRAMERATE once the download completes.
      Application.targetFrameRate = DesignConstants.MAIN_FRAMERATE;
      // Starting at 0 empties the bar and, through AssetsDownloaded = false, turns the downloading
      // indicator on before any popup shows.
      Progress = 0;
    }

    public override void Initialize()
    {
      base.Initialize();
      OpenDownloadSelectionPopup();
    }

    /// <summary>
    /// Write-only; only the Progress setter assigns it.
    /// </summary>
    private bool AssetsDownloaded
    {
      set
      {
        // The indicator is on exactly while the assets are not yet downloaded.
        downloadingState.On = !value;

        // The phase entry and frame-rate change run on every write of true, so a later progress
        // value of 1 or more, or an error after completion, repeats them.
        if (value)
        {
          _tutorialBattlePhaseDispatchService.EnterPhase(TutorialBattlePhase.INITIAL_DOWNLOAD_COMPLETE);
          Application.targetFrameRate = DesignConstants.ANIMATION_FRAMERATE;
        }
      }
    }

    private float Progress
    {
      set
      {
        progressBar.SetProgress(value);
        // The completion threshold is 1: a progress of 0.99 keeps the indicator on, while 1.0 or
        // anything above counts as downloaded.
        AssetsDownloaded = value >= 1;
      }
    }

    private void StartDownloading(InitialDownloadType type)
    {
      // The service reports through two callbacks: fractional progress, and errors.
      _initialDownloadService.PreloadRequiredAssets(type, HandleDownloadProgress, HandleDownloadErrors);
    }

    private void HandleDownloadProgress(float progress)
    {
      Progress = progress;
    }

    private void HandleDownloadErrors(IErrors errors)
    {
      // An error is handled exactly like success: the bar fills, the tutorial phase is entered,
      // and the frame rate drops.
      Progress = 1.0f;
    }

    public override void HandleBackButton(out bool handled)
    {
      handled = true;
      // Marked handled so the default back behaviour never runs; Yes quits and No (null) only
      // closes the popup.
      PopupRequestModel request = _popupRequestService.GetYesNoPopup("StandardPopup"
                                                                      , "Quit"
                                                                      , "Are you sure that you want to leave the application?"
                                                                      , ApplicationQuitController.QuitApplication
                                                                      , null);
      _popupService.Push(request, LoadingType.TimeBasedSpinnerOverlay);
    }

		private void OpenDownloadSelectionPopup ()
		{
			// The title and description are localized here, while the two button labels are passed
			// as keys.
			string selection_title = _localizationService.GetStringForKey("initial_download_selection_title");
			string selection_desc = _localizationService.GetStringForKey("initial_download_selection_desc");
			// Yes starts the full download and No starts the minimal one, so either button begins
			// a download.
			PopupRequestModel request = _popupRequestService.GetYesNoPopup("StandardPopup"
				, selection_title
				, selection_desc
				, FullDownload
				, MinDownload
				, MessageType.Confirmation
				, "initial_download_selection_full_button"
				, "initial_download_selection_min_button");
			_popupService.Push(request, LoadingType.TimeBasedSpinnerOverlay);
		}

		private void FullDownload () {
			StartDownloading(InitialDownloadType.Full);
		}

		private void MinDownload () {
			StartDownloading(InitialDownloadType.Min);
		}
  }
}
