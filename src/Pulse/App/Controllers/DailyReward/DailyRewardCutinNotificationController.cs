/*
 * One-time notification step that waits for every open popup to close, then runs the reward cutin
 * and stays suspended until its callback fires; it never offers a loop notification.
 */
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.Services;
using System.Collections;

namespace BridaFen.Pulse.App.Controllers.DailyReward
{
  public class DailyRewardCutinNotificationController : NotificationPopupTrigger
  {
    [Zenject.Inject]
    private IPopupService _popupService;

    [UnityEngine.SerializeField]
    private DailyRewardCutinController dailyRewardCutinController;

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
      while (_popupService.StackCount > 0)
      {
        // Each yield return 0 resumes on the next frame, so this polls once per frame.
        yield return 0;
      }

      bool ready = false;
      dailyRewardCutinController.ShowRewardCutin(() => { ready = true; });
      while (!ready)
      {
        yield return 0;
      }
    }
  }
}
