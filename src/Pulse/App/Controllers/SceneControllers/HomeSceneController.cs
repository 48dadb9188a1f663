/*
 * Drives the home scene's lifecycle. Initialize turns the Android back-button controller on only
 * when no tutorial is running, runs the base setup, and then initializes the carousel deck, banner
 * carousel, shop bundle widget and gamer refresher. Load completes only after the base load has
 * finished and the carousel deck reports ready. The sceneActive flag is set in Initialize and
 * cleared in Deinitialize, so the notification popup queue starts from the refresher callback only
 * while the scene is live. The back button always asks the player to confirm quitting.
 */
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.Services;
using BridaFen.DeepLink.Services;
using BridaFen.Pulse.Domain.TutorialModule.Enums;
using BridaFen.Pulse.Domain.TutorialModule.Services;
using BridaFen.Pulse.Domain.TutorialModule.Constants;
using Zenject;
using UnityEngine;
using System.Collections;
using BridaFen.Pulse.Presentation.Popups;
using BridaFen.Pulse.App.Common;
using BridaFen.Pulse.App.Controllers.BannerModule;
using BridaFen.Pulse.App.Common.SceneModelRequests;
using BridaFen.Pulse.Presentation.Views;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.Controllers.GamerControllers;
using BridaFen.Pulse.App.Controllers.Mastery;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Controllers.ShopModule;
using BridaFen.Pulse.Domain.AudioModule;
using BridaFen.MVP.Common;
using BridaFen.MVP.Popups.Messages;
using BridaFen.Common.Singleton;
using BridaFen.Pulse.Domain.LoginModule.Services;

namespace BridaFen.Pulse.App.Controllers.SceneControllers
{
  public class HomeSceneController : BaseNavigationSceneController
  {
    private const string dailyRewardDayKey = "dailyRewardDay";
    [Inject] private IPopupRequestService _popupRequestService;
    [Inject] private IPopupService _popupService;
    [Inject] private IGamerService _gamerService;
    [Inject] private IDeepLinkService _deepLinkService;
    [Inject] private ITutorialService _tutorialService;

    [SerializeField] private CarouselDeckView carouselDeckView;	
    [SerializeField] private BannerCarouselController bannerCarouselController;
    [SerializeField] private NotificationPopupQueueController notificationPopupQueueController;
    [SerializeField] private GamerRefresherController gamerRefresherController;
    [SerializeField] private ShopBundleWidgetController shopBundleWidgetController;

    private bool sceneActive;

    public override void Initialize()
    {
      // The hardware back button works only when no tutorial is running; while one runs,
      // SetEnabled(false) keeps it off for this scene.
      SingletonUnit<AndroidButtonController>.instance.SetEnabled(!_tutorialService.IsRunningTutorial);
      base.Initialize();
      // This is set before gamerRefresherController.Initialize, so a ready callback that arrives
      // right away still passes the check in OnGamerRefreshReady.
      sceneActive = true;
      carouselDeckView.Initialize();
      bannerCarouselController.Initialize();
      shopBundleWidgetController.Initialize();
      // The refresher calls OnGamerRefreshReady once it is ready, and notification popups wait for
      // that call.
      gamerRefresherController.Initialize(OnGamerRefreshReady);
    }

    /// <summary>
    /// Does not call the base Reload, so a reload request leaves every widget of this scene as it
    /// is.
    /// </summary>
    public override void Reload()
    {
    }

    public override IEnumerator Load()
    {
      // Waits for the whole base load coroutine to finish before checking the carousel.
      yield return StartCoroutine(base.Load());

      // Checks once per frame; if the deck view never reports Ready, Load never finishes.
      while (!carouselDeckView.Ready)
        yield return 0;
    }

    public override void Deinitialize()
    {
      // This is cleared first, so a refresher callback that arrives after teardown does not start
      // the popup queue.
      sceneActive = false;
      // Stops every coroutine running on the queue controller, which drops any popups it is still
      // showing or waiting to show.
      notificationPopupQueueController.StopAllCoroutines();
      shopBundleWidgetController.Deinitialize();
      base.Deinitialize();
    }

    public override void CleanResources()
    {
      // The base resources are cleaned first, then each widget that Initialize set up, except the
      // refresher.
      base.CleanResources();
      carouselDeckView.CleanResources();
      bannerCarouselController.CleanResources();
      shopBundleWidgetController.CleanResources();
    }

    void OnGamerRefreshReady ()
    {
      // Skips callbacks that arrive after Deinitialize.
      if (!sceneActive)
        return;

      notificationPopupQueueController.Initialize();
    }

    public override void HandleBackButton(out bool handled)
    {
      // Marking the event handled keeps the default back behaviour from running; Yes calls
      // QuitApplication and No passes null, which only closes the popup.
      handled = true;
      PopupRequestModel request = _popupRequestService.GetYesNoPopup("StandardPopup", "Quit", "Are you sure that you want to leave the application?", ApplicationQuitController.QuitApplication, null);
      _popupService.Push(request, LoadingType.TimeBasedSpinnerOverlay);
    }


  }
}
