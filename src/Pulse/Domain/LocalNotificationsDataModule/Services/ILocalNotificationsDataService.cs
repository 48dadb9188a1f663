/*
 * Service-layer mirror of ILocalNotificationsDataRepository, with the same two id lookups.
 */
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.LocalNotificationsDataModule.Services {
    public interface ILocalNotificationsDataService {
        INotification GetLocalNotificationDataById(long id);

        INotificationPopup GetLocalNotificationPopupDataById(long id);
    }
}
