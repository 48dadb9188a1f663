/*
 * A Unity UI button that shows or hides its serialized badge object from a caller-supplied
 * condition each time Refresh runs; with no condition set, Refresh does nothing.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.App.Controllers.Common
{

    public class ButtonWithNotification : Button
    {
        [SerializeField]
        private GameObject notificationBadge;

        public Func<bool> badgeCondition { private get; set; }

        public void Refresh()
        {
            if (badgeCondition == null)
            {
                return;
            }

            bool isBadgeVisible = badgeCondition();
            notificationBadge.SetActive(isBadgeVisible);
        }
    }

    
}
