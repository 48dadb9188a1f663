/*
 * Platform-level notification scheduling. It holds icon, image and package names, and clears
 * received, scheduled or all notifications. It schedules a single notification or runs a batch
 * mode, in which ScheduleBatchNotification calls sit between the Begin and End calls. It can also
 * register for remote notifications.
 */
using System;
using BridaFen.Infraestructure.LocalNotifications.Models;

namespace BridaFen.Infraestructure.LocalNotifications.Repositories
{
    public interface ILocalNotificationsRepository
    {
        string IconName { get; set; }
        string LargeImageName { get; set; }
        string BackgroundImageName { get; set; }
        string PackageName { get; set; }
        void ClearReceivedNotifications();
        void ClearScheduledNotifications();
        void ClearAllNotifications();
        void ScheduleNotification(string title, string message, DateTime time, string screen);
        void BeginScheduleBatchNotifications();
        void ScheduleBatchNotification(string title, string message, DateTime time, string screen);
        void EndScheduleBatchNotifications();
        string GetConfig();
        void RegisterForRemoteNotification();
    }
}
