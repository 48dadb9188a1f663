/*
 * Shows the reward cutin popup once per pending daily reward claim, then hands control back
 * through a callback. The claimDailyReward flag in local storage gates it; the daily reward
 * notification sets that flag true, and an absent flag counts as true.
 */
using BridaFen.Pulse.Domain.DailyReward.Services;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Infrastructure.LocalStorage.Services;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.Domain.TutorialModule.Services;
using BridaFen.MVP.Popups.Messages;
using System.Collections.Generic;
using BridaFen.Pulse.Domain.Models;

using System;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.DailyReward
{
  public class DailyRewardCutinController : MonoBehaviour
  {
    [Zenject.Inject]
    private IDailyRewardService _dailyRewardService;

    [Zenject.Inject]
    private IGamerService _gamerService;

    [Zenject.Inject]
    private IPopupRequestService _popupRequestService;

    [Zenject.Inject]
    private IPopupService _popupService;

    [Zenject.Inject]
    private ILocalStorageService _localStorageService;

    [Zenject.Inject]
    private ITutorialService _tutorialService;

    public void ShowRewardCutin(Action cb)
    {
      // During a tutorial the callback runs at once and the flag is left untouched.
      if (_tutorialService.IsRunningTutorial)
      {
        OnReady(cb);
        return;
      }

      if (bool.Parse(_localStorageService.GetString("claimDailyReward", bool.TrueString)))
      {
        // The flag is cleared before the popup is pushed, so a second call shows nothing even
        // while the first popup is still open.
        _localStorageService.Save("claimDailyReward", bool.FalseString);

        // The day defaults to 0 when none was stored.
        int dayNumber = _localStorageService.GetInt("dayToClaimRewardKey", 0);
        List<IReward> rewardList = _dailyRewardService.GetDailyBonusRewardsByDay(dayNumber);

        // Here the callback waits for the popup to close; in the other branches it runs
        // synchronously.
        ShowRewards(rewardList.ToArray(), () =>
        {
          OnReady(cb);
        });
      }
      else
      {
        OnReady(cb);
      }
    }

    private void ShowRewards(IReward[] rewards, Action onClose)
    {
      var mesageModel = _popupRequestService.GetRewardCutinPopup("RewardCutinPopup", rewards, onClose);
      _popupService.Push(mesageModel, LoadingType.TimeBasedSpinnerOverlay, false, false, null);
    }

    private void OnReady(Action cb)
    {
      if (cb != null)
      {
        cb();
      }
    }
  }
}
