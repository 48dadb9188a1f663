/*
 * Looks up a notification definition, and separately a notification popup definition, by long id.
 */
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.LocalNotificationsDataModule.Repositories {
    public interface ILocalNotificationsDataRepository {
        INotification GetLocalNotificationDataById(long id);

        INotificationPopup GetLocalNotificationPopupDataById(long id);
    }
}
