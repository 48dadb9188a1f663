/*
 * Provides one shared instance that owns a repository factory and a LocalNotificationsService, and
 * forwards properties and calls to that service. The private constructor builds the factory, hands
 * it to the service, and relays the service's config event through this class's own
 * OnConfigChange. Every property getter and setter reads or writes the member of the same name on
 * the service. The values set here are therefore the ones the service copies to the repository
 * when it schedules.
 */
using System;

using BridaFen.Infraestructure.LocalNotifications.Factories;
using BridaFen.Infraestructure.LocalNotifications.Models;
using BridaFen.Infraestructure.LocalNotifications.Repositories;
using BridaFen.Infraestructure.LocalNotifications.Services;
using BridaFen.Common.Singleton;

namespace BridaFen.LocalNotifications
{
    public class NotificationService : Singleton<NotificationService>
    {
        #region Fields
        private LocalNotificationsService localNotificationService;
        private LocalNotificationsRepositoryFactory localNotificationRepositoryFactory;
        #endregion
        #region C-tor
        private NotificationService()
        {
            this.localNotificationRepositoryFactory = new LocalNotificationsRepositoryFactory();
            this.localNotificationService = new LocalNotificationsService(this.localNotificationRepositoryFactory);
            // The handler checks this.OnConfigChange when the event is raised, so listeners that
            // subscribe after construction still receive the config.
            this.localNotificationService.OnConfigChange += config =>
            {
                if (this.OnConfigChange != null)
                {
                    this.OnConfigChange(config);
                }
            };
        }
        #endregion
        
        #region Events
        public event Action<string> OnConfigChange;
        #endregion

        #region Properties

        public string AndroidBundleId
        {
            get { return this.localNotificationService.AndroidBundleId; }
            set { this.localNotificationService.AndroidBundleId = value; }
        }

        public string DefaultIcon 
        {
            get { return this.localNotificationService.DefaultIcon; }
            set { this.localNotificationService.DefaultIcon = value; }
        }

        public string DefaultLargeIcon 
        {
            get
            {
                return this.localNotificationService.DefaultLargeIcon;
            }
            set
            {
                this.localNotificationService.DefaultLargeIcon = value;
            }
        }

        public string DefaultBackground 
        {
            get
            {
                return this.localNotificationService.DefaultBackground;
            }
            set
            {
                this.localNotificationService.DefaultBackground = value;
            }
        }

        public Action BeforeUpdateCB 
        {
            get
            {
                return this.localNotificationService.BeforeUpdateCB;
            }
            set
            {
                this.localNotificationService.BeforeUpdateCB = value;
            }
        }
        #endregion

        #region Methods

        public void ClearNotifications()
        {
            this.localNotificationService.ClearNotifications();
        }
        
        /// <summary>
        /// The list is passed on through an as conversion to IEnumerable of ILocalNotification. If
        /// that conversion gives null, null is registered under the name.
        /// </summary>
        public void RegisterNotificationProvider(string name, System.Collections.Generic.IEnumerable<BridaFen.Infraestructure.LocalNotifications.Models.LocalNotification> notifications)
        {
            this.localNotificationService.RegisterNotificationProvider(name, notifications as System.Collections.Generic.IEnumerable<BridaFen.Infraestructure.LocalNotifications.Models.ILocalNotification>);
        }
        
        public bool IsNotificationEnabled
        {
            get
            {
                return this.localNotificationService.IsNotificationEnabled;
            }
            set
            {
                this.localNotificationService.IsNotificationEnabled = value;
            }
        }

        /// <summary>
        /// Drops every registered provider in the service. Notifications already scheduled stay
        /// until the service next clears the repository.
        /// </summary>
        public void ClearNotificationCache()
        {
            this.localNotificationService.ClearNotificationCache();
        }
        #endregion
    }
}
