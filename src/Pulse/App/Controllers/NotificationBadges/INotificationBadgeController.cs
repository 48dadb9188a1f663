/*
 * Declares a notification badge controller that exposes its badge object, count text, type,
 * readiness, visibility and count, with Refresh to update them; AllConditions lists more
 * controllers of the same interface.
 */
using BridaFen.Pulse.App.LoadingModule;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.App.Controllers.NotificationBadges
{
    public interface INotificationBadgeController
    {
        List<INotificationBadgeController> AllConditions { get; }

        GameObject Badge { get; }

        Text CountText { get; }

        NotificationBadgeType Type { get; }

        bool IsReady { get; }
        
        bool IsVisible { get; }

        int Count { get; }

        void Refresh();
    }
}
