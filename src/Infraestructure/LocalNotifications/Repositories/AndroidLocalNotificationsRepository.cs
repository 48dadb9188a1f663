using System;
using System.IO;
using BridaFen.Infraestructure.LocalNotifications.Repositories;
using UnityEngine;

namespace BridaFen.Infraestructure.LocalNotifications.Repositories
{
    public class AndroidLocalNotificationsRepository : ILocalNotificationsRepository
    {
        private const int MaxAlarms = 100;
        private static int alarmIdCounter;
        private static readonly System.DateTime epoch = new System.DateTime(1970, 1, 1, 0, 0, 0, 0, DateTimeKind.Utc);
        
        public string IconName { get; set; }
        public string LargeImageName { get; set; }
        public string BackgroundImageName { get; set; }
        public string PackageName { get; set; }
        
        public void BuildNotification(int id, string title, string message)
        {
#if UNITY_ANDROID && !UNITY_EDITOR
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            using (AndroidJavaClass jo = new AndroidJavaClass("com.bridafen.NotificationAdapter"))
            {
                AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
                AndroidJavaObject notification = jo.CallStatic<AndroidJavaObject>("instance");

                notification.Call("buildNotification",
                    currentActivity,
                    id,
                    title,
                    message,
                    IconName,
                    LargeImageName,
                    BackgroundImageName,
                    PackageName);
            }
#endif
        }

        public string GetConfig()
        {
            string fileName = Path.Combine(UnityEngine.Application.persistentDataPath, "com.bridafen.localnotifications.config");
            if (!File.Exists(fileName)) { 
                return null;
            }

            string text;
            using (var sr = new StreamReader(fileName)) { 
                text = sr.ReadToEnd();
            }

            File.Delete(fileName);
            return text;
        }
        
        public void ScheduleNotification(string title, string message, DateTime time, string config)
        {
#if UNITY_ANDROID && !UNITY_EDITOR
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            using (AndroidJavaClass jo = new AndroidJavaClass("com.bridafen.NotificationAdapter"))
            {
                AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
                AndroidJavaObject adapter = jo.CallStatic<AndroidJavaObject>("instance");

                this.ScheduleNotificationInternal(title, message, time, config, adapter, currentActivity);               
            }
#endif
        }

        public void ClearReceivedNotifications()
        {
#if UNITY_ANDROID && !UNITY_EDITOR
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            using (AndroidJavaClass jo = new AndroidJavaClass("com.bridafen.NotificationAdapter"))
            {
                AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
                AndroidJavaObject adapter = jo.CallStatic<AndroidJavaObject>("instance");
                
                adapter.Call("clearNotifications", currentActivity);
            }
#endif
        }

        public void ClearScheduledNotifications()
        {
#if UNITY_ANDROID && !UNITY_EDITOR
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            using (AndroidJavaClass jo = new AndroidJavaClass("com.bridafen.NotificationAdapter"))
            {
                AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
                AndroidJavaObject adapter = jo.CallStatic<AndroidJavaObject>("instance");
                
                adapter.Call("clearScheduledNotifications", currentActivity);
            }
#endif
        }
        
        public void ClearAllNotifications()
        {
#if UNITY_ANDROID && !UNITY_EDITOR
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            using (AndroidJavaClass jo = new AndroidJavaClass("com.bridafen.NotificationAdapter"))
            {
                AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
                AndroidJavaObject adapter = jo.CallStatic<AndroidJavaObject>("instance");
                
                adapter.Call("clearNotifications", currentActivity);
                adapter.Call("clearScheduledNotifications", currentActivity);
            }
#endif
        }

        private AndroidJavaClass activityClass;
        private AndroidJavaClass pluginClass;
        private AndroidJavaObject activityContext;
        private AndroidJavaObject notificationAdapter;

        public void BeginScheduleBatchNotifications()
        {
#if UNITY_ANDROID && !UNITY_EDITOR
            activityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            pluginClass = new AndroidJavaClass("com.bridafen.NotificationAdapter");

            activityContext = activityClass.GetStatic<AndroidJavaObject>("currentActivity");
            notificationAdapter = pluginClass.CallStatic<AndroidJavaObject>("instance");
#endif
        }

        public void ScheduleBatchNotification(string title, string message, DateTime time, string config)
        {
            if (notificationAdapter == null)
            {
                throw new InvalidOperationException("You cannot call ScheduleBatchNotification unless calling BeginSchedulingNotifications first");
            }
#if UNITY_ANDROID && !UNITY_EDITOR
            this.ScheduleNotificationInternal(title, message, time, config, notificationAdapter, activityContext);
#endif
        }

        private void ScheduleNotificationInternal(string title, string message, DateTime time, string config, AndroidJavaObject notificationAdapter,AndroidJavaObject activityContext){
            if (string.IsNullOrEmpty(PackageName))
            {
                return;
            }
            if (string.IsNullOrEmpty(IconName))
            {
                return;
            }
            int currentIndex = alarmIdCounter++, id = currentIndex % MaxAlarms;
			
            TimeSpan timeSpan = time.ToUniversalTime() - epoch;

            notificationAdapter.Call("scheduleNotification",
                    activityContext,
                    (int) timeSpan.TotalSeconds,
                    id,
                    title,
                    message,
                    config,
                    IconName,
                    LargeImageName,
                    BackgroundImageName,
                    PackageName,
                    UnityEngine.Application.persistentDataPath);
        }

        public void EndScheduleBatchNotifications()
        {
#if UNITY_ANDROID && !UNITY_EDITOR
            activityClass.Dispose();
            activityClass = null;

            pluginClass.Dispose();
            pluginClass = null;

            activityContext = null;
            notificationAdapter = null;
#endif
        }

        public void RegisterForRemoteNotification() { }
    }
}
