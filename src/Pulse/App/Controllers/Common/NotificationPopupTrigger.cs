/*
 * Base for one popup source driven by the queue controller. Subclasses supply the one-time and
 * loop popups as coroutines and report when a loop popup is due. Stop halts the coroutines running
 * on the trigger itself.
 */
using System.Collections;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.Common
{
  public abstract class NotificationPopupTrigger : MonoBehaviour
  {
    public void Stop()
    {
      StopAllCoroutines();
    }

    public abstract IEnumerator ShowOneTimeNotification();
    public abstract bool ShouldShowLoopNotification();
    public abstract IEnumerator ShowLoopNotification();
  }
}
