/*
 * A base for badges that refresh themselves on a timer. Every Refresh resets the timer, runs the
 * base refresh, and starts one coroutine if none is running and the object is active. The
 * coroutine adds frame time until refreshInterval seconds have passed, then calls Refresh, which
 * sets the timer back to zero. Disabling stops the coroutine.
 */
using System.Collections;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.NotificationBadges
{
    public abstract class ContinuousRefreshNotificationBadgeController : NotificationBadgeController
    {
        protected float refreshTimer = 0f;
        protected Coroutine refreshRoutine = null;

        [SerializeField]
        protected float refreshInterval = 3f;

        protected bool IsRefreshing
        {
            get
            {
                return refreshRoutine != null;
            }
        }

        public override void Refresh()
        {
            refreshTimer = 0f;

            base.Refresh();

            StartRefreshing();
        }

        protected virtual void StartRefreshing()
        {
            if (IsRefreshing)
            {
                return;
            }

            // A destroyed Unity object compares equal to null, so no coroutine starts on it.
            if (this == null)
            {
                return;
            }
            if (gameObject.activeInHierarchy)
            {
                // The coroutine is started by name, so it must match the RefreshRoutine method.
                refreshRoutine = StartCoroutine("RefreshRoutine");
            }
        }

        protected virtual void StopRefreshing()
        {
            if (!IsRefreshing)
            {
                return;
            }

            StopCoroutine(refreshRoutine);
            // Clearing the handle lets the next Refresh after re-enabling start a new routine.
            refreshRoutine = null;
        }

        protected virtual IEnumerator RefreshRoutine()
        {
            while(true)
            {
                while(refreshTimer < refreshInterval)
                {
                    yield return new WaitForEndOfFrame();
                    // The routine only yields inside this wait, so it relies on refreshInterval
                    // being above zero.
                    refreshTimer += Time.deltaTime;
                }

                Refresh();
            }
        }

        protected virtual void OnDisable()
        {
            StopRefreshing();
        }
    }
}
