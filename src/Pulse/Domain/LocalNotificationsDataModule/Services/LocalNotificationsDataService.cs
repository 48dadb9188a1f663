/*
 * Serves local notification and popup models from master data by id, forwarding each lookup
 * unchanged to the injected repository.
 */
using BridaFen.Pulse.Domain.LocalNotificationsDataModule.Constants;
using BridaFen.Pulse.Domain.LocalNotificationsDataModule.Repositories;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.LocalNotificationsDataModule.Services
{
    public class LocalNotificationsDataService : ILocalNotificationsDataService
    {
        private ILocalNotificationsDataRepository _localNotificationDataRepository;

        public LocalNotificationsDataService(ILocalNotificationsDataRepository localNotificationDataRepository)
        {
            // The repository is not checked for null here, so a null argument only shows up on the
            // first lookup.
            _localNotificationDataRepository = localNotificationDataRepository;
        }
        
        public INotification GetLocalNotificationDataById(long id)
        {
            return _localNotificationDataRepository.GetLocalNotificationDataById(id);
        }

        public INotificationPopup GetLocalNotificationPopupDataById(long id)
        {
            return _localNotificationDataRepository.GetLocalNotificationPopupDataById(id);
        }
    }
}
