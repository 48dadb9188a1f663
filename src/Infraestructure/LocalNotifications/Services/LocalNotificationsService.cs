/*
 * Keeps named sets of notifications and, when the app pauses or quits, clears every notification
 * through the repository and then schedules the future ones again as one batch. On resume it reads
 * any stored config from the repository, raises OnConfigChange with it, and clears notifications.
 * A lock guards the provider list. That lock stays held for the whole scheduling loop, because the
 * loop enumerates the lock-holding Notifications iterator. Repository properties such as IconName
 * are shared state: they are set before each scheduling call and read by the repository during it.
 */
using System;
using System.Collections.Generic;

using BridaFen.Infraestructure.LocalNotifications.Factories;
using BridaFen.Infraestructure.LocalNotifications.Models;
using BridaFen.Infraestructure.LocalNotifications.Repositories;

namespace BridaFen.Infraestructure.LocalNotifications.Services
{
    public class LocalNotificationsService : ILocalNotificationsService
    {
        private ILocalNotificationsRepositoryFactory _localNotificationsRepositoryFactory;
        private ILocalNotificationsRepository _localNotificationsRepository;
        private readonly object notificationSync = new object();
        /// <summary>
        /// Keyed by provider name, so Notifications yields the providers in key order rather than
        /// registration order.
        /// </summary>
        private SortedList<string, IEnumerable<ILocalNotification>> notificationProviders = new SortedList<string, IEnumerable<ILocalNotification>>();
        
        public LocalNotificationsService(ILocalNotificationsRepositoryFactory localNotificationRepositoryFactory)
        {
            _localNotificationsRepositoryFactory = localNotificationRepositoryFactory;
            _localNotificationsRepository = _localNotificationsRepositoryFactory.GetNotificationsRepository();
        }
        
        public event Action<string> OnConfigChange;
        public string AndroidBundleId { get; set; }
        public string DefaultIcon { get; set; }
        public string DefaultLargeIcon { get; set; }
        public string DefaultBackground { get; set;}
        public Action BeforeUpdateCB { get; set; }

        /// <summary>
        /// A pause reschedules everything. A resume reads the config first, raises the event only
        /// for a non-empty value, and then clears notifications.
        /// </summary>
        public void OnApplicationPause(bool paused)
        {
            if (paused)
            {
                UpdateNotifications();
            }
            else
            {
                string config = _localNotificationsRepository.GetConfig();
                if (!string.IsNullOrEmpty(config))
                {
                    if (OnConfigChange != null)
                    {
                        OnConfigChange(config);
                    }
                }
                
                this.ClearNotifications();
            }
        }

        public void ClearNotifications()
        {
            _localNotificationsRepositoryFactory.GetNotificationsRepository().ClearAllNotifications();
        }

        public void OnApplicationQuit()
        {
            this.UpdateNotifications();
        }
        
        /// <summary>
        /// A later registration under the same name replaces the earlier set; sets are not merged.
        /// The list is updated inside the lock.
        /// </summary>
        public void RegisterNotificationProvider(string name, IEnumerable<ILocalNotification> notifications)
        {
            lock (this.notificationSync)
            {
                this.notificationProviders[name] = notifications;
            }
        }
        
        public bool IsNotificationEnabled { get; set; }

        /// <summary>
        /// Swapping in a new list drops every provider. The next UpdateNotifications still clears
        /// the repository but then schedules nothing.
        /// </summary>
        public void ClearNotificationCache()
        {
            lock(this.notificationSync){
                this.notificationProviders = new SortedList<string, IEnumerable<ILocalNotification>>();
            }
        }

        public void UpdateNotifications()
        {
            // Runs first, so the callback can register providers or change the defaults before
            // they are copied to the repository.
            if (this.BeforeUpdateCB != null)
            {
                this.BeforeUpdateCB();
            }
            
            _localNotificationsRepository.PackageName = AndroidBundleId;
            _localNotificationsRepository.IconName = DefaultIcon;
            _localNotificationsRepository.LargeImageName = DefaultLargeIcon;
            _localNotificationsRepository.BackgroundImageName = DefaultBackground;
            
            // Clearing happens before the enabled check, so even with notifications disabled every
            // update removes all earlier ones.
            _localNotificationsRepository.ClearAllNotifications();

            if (!IsNotificationEnabled)
            {
                return;
            }

            // The finally block makes EndScheduleBatchNotifications run even if a provider or the
            // repository throws partway through the loop.
            _localNotificationsRepository.BeginScheduleBatchNotifications();

            try
            {
                foreach (ILocalNotification notification in this.Notifications)
                {
                    var time = notification.NotificationTime;
                    // Only strictly future times are scheduled; past or current ones are skipped
                    // silently.
                    if (time > DateTime.Now)
                    {
                        // Called for each notification because the repository reads these
                        // properties at schedule time. Falling back to the defaults keeps one
                        // notification's icon from carrying over into the next.
                        this.SetAdapterProperties(notification);
                        _localNotificationsRepository.ScheduleBatchNotification(notification.Title, notification.Message, time, notification.Config);
                    }
                }
            }
            finally
            {
                _localNotificationsRepository.EndScheduleBatchNotifications();   
            }
        } 

        private void SetAdapterProperties(ILocalNotification notification)
        {
            if (!string.IsNullOrEmpty(notification.Icon))
            {
                _localNotificationsRepository.IconName = notification.Icon;
            }
            else
            {
                _localNotificationsRepository.IconName = DefaultIcon;
            }

            if (!string.IsNullOrEmpty(notification.LargeIcon))
            {
                _localNotificationsRepository.LargeImageName = notification.LargeIcon;
            }
            else
            {
                _localNotificationsRepository.LargeImageName = DefaultLargeIcon;
            }

            if (!string.IsNullOrEmpty(notification.Background))
            {
                _localNotificationsRepository.BackgroundImageName = notification.Background;
            }
            else
            {
                _localNotificationsRepository.BackgroundImageName = DefaultBackground;
            }
        }
        
        private IEnumerable<ILocalNotification> Notifications
        {
            get
            {
                // The lock is taken on the first MoveNext and released only when enumeration ends
                // or the enumerator is disposed. Registrations therefore block for the whole
                // foreach in UpdateNotifications.
                lock (this.notificationSync)
                {
		            foreach(IEnumerable<ILocalNotification> notificationEnumerator in notificationProviders.Values)
                    {
                        foreach (ILocalNotification notification in notificationEnumerator)
                        {
                            yield return notification;
                        }
                    }
                }
            }
        }
    }
}
