/*
 * App-level notification manager. It holds the bundle id and default icon, large icon and
 * background, an enable flag, and pause and quit lifecycle hooks. Named providers each register a
 * set of notifications. OnConfigChange raises a string, and BeforeUpdateCB is a settable action
 * that sits next to UpdateNotifications.
 */
using BridaFen.Infraestructure.LocalNotifications.Models;
using System;
using System.Collections.Generic;

namespace BridaFen.Infraestructure.LocalNotifications.Services {
    public interface ILocalNotificationsService {
        event Action<string> OnConfigChange;

        string AndroidBundleId { get; set; }
        string DefaultIcon { get; set; }
        string DefaultLargeIcon { get; set; }
        string DefaultBackground { get; set; }
        Action BeforeUpdateCB { get; set; }

        void OnApplicationPause(bool paused);
        void ClearNotifications();
        void OnApplicationQuit();
        void RegisterNotificationProvider(string name, IEnumerable<ILocalNotification> notifications);

        bool IsNotificationEnabled { get; set; }

        void ClearNotificationCache();

        void UpdateNotifications();
    }
}
