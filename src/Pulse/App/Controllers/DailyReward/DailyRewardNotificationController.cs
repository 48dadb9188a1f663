/*
 * One-time notification that pushes the daily reward popup while its launch flag is set and waits
 * until the popup's callback reports completion. It does nothing while a tutorial runs or any
 * popup is open, giving up rather than waiting as the cutin notification does. Besides clearing
 * its own flag it sets claimDailyReward, which the cutin controller reads to show the reward
 * afterwards.
 */
using System;
using System.Collections;

using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Infrastructure.LocalStorage.Services;
using BridaFen.Pulse.Domain.TutorialModule.Services;

namespace BridaFen.Pulse.App.Controllers.DailyReward
{
  public class DailyRewardNotificationController : NotificationPopupTrigger
  {
    [Zenject.Inject]
    private IPopupRequestService _popupRequestService;

    [Zenject.Inject]
    private IPopupService _popupService;

    [Zenject.Inject]
    private ILoadingService _loadingService;

    [Zenject.Inject]
    private ILocalStorageService _localStorageService;

    [Zenject.Inject]
    private ITutorialService _tutorialService;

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
      if (this._tutorialService.IsRunningTutorial || this._popupService.StackCount > 0)
      {
        yield break;
      }

      // An absent key counts as true; a stored non-boolean string makes Boolean.Parse throw.
      var shouldShowDailyRewards = Boolean.Parse(_localStorageService.GetString("shouldShowDailyRewards", bool.TrueString));
      if (shouldShowDailyRewards)
      {
        // We only want to show the pop up once until the player relauches the App.
        this._localStorageService.Save("shouldShowDailyRewards", bool.FalseString);
        this._localStorageService.Save("claimDailyReward", bool.TrueString);

        bool ready = false;
        // ready is captured by the lambda, so the wait loop below ends once the popup invokes it.
        var popupRequestModel = this._popupRequestService.GetDailyRewardPopup("DailyRewardPopup", () => { ready = true; });
        this._popupService.Push(popupRequestModel, LoadingType.SpinnerOverlay, false, false, null);
        while (!ready) yield return 0;
      }
    }
  }
}
