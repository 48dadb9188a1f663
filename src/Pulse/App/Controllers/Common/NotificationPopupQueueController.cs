/*
 * Shows popups from a list of triggers one at a time. Two coroutines run together. One walks the
 * list once, waiting waitTime before each trigger and showing its one-time notification. The other
 * sweeps the list forever and shows each loop notification whose trigger asks for one. They share
 * showingNotification as a lock, set before a popup coroutine starts and cleared after it ends, so
 * no two popups are shown at the same time.
 */
using System.Collections;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.Common
{
  public class NotificationPopupQueueController : MonoBehaviour
  {
    [SerializeField]
    private NotificationPopupTrigger[] _notificationPopupQueue;

    private bool showingNotification = false;

    [SerializeField]
    private float waitTime = 1f;

    public void Initialize()
    {
      // Stopping first lets Initialize run again without earlier coroutines running beside the new
      // ones.
      StopNotifications();
      StartCoroutine(ShowAllLoopNotifications());
      StartCoroutine(ShowAllOneTimeNotifications());
    }

    public void StopNotifications()
    {
      StopAllCoroutines();
      // Clears the lock because a popup coroutine stopped mid-show never reaches its own release.
      ReleaseNotification();
      for (int i = 0; i < _notificationPopupQueue.Length; i++)
      {
        _notificationPopupQueue[i].Stop();
      }
    }

    private void UseNotification()
    {
      showingNotification = true;
    }

    private void ReleaseNotification()
    {
      showingNotification = false;
    }

    private Coroutine WaitForAvailableNotification()
    {
      return StartCoroutine(WaitForAvailableNotificationCoroutine());
    }

    private IEnumerator WaitForAvailableNotificationCoroutine()
    {
      while (showingNotification)
      {
        yield return 0;
      }
    }

    private IEnumerator ShowAllOneTimeNotifications()
    {
      for (int i = 0; i < _notificationPopupQueue.Length; i++)
      {
        // With waitTime 1, the first one-time popup starts no sooner than one second after
        // Initialize, and each later one starts at least a second after the previous one ended.
        yield return new WaitForSeconds(waitTime);
        // Checked again after each wait because the other coroutine may have taken the lock in the
        // meantime.
        while (showingNotification)
        {
          yield return WaitForAvailableNotification();
        }
        UseNotification();
        yield return StartCoroutine(_notificationPopupQueue[i].ShowOneTimeNotification());
        ReleaseNotification();
      }
    }

    private IEnumerator ShowAllLoopNotifications()
    {
      while (true)
      {
        for (int i = 0; i < _notificationPopupQueue.Length; i++)
        {
          if (_notificationPopupQueue[i].ShouldShowLoopNotification())
          {
            while (showingNotification)
            {
              yield return WaitForAvailableNotification();
            }
            UseNotification();
            yield return StartCoroutine(_notificationPopupQueue[i].ShowLoopNotification());
            ReleaseNotification();
          }
        }
        // Yields a frame between sweeps, so a list with nothing to show does not stall the frame.
        yield return 0;
      }
    }
  }
}
