using BridaFen.Pulse.Domain.LocalNotificationsDataModule.Constants;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.LocalNotificationsDataModule.Repositories
{
    /// <summary>
    /// Reads notification and popup entries from master data by id.
    /// </summary>
    public class LocalNotificationsDataRepository : ILocalNotificationsDataRepository
    {
        private IDataModelService _dataModelService;
        
        public LocalNotificationsDataRepository(IDataModelService dataModelService)
        {
            _dataModelService = dataModelService;
        }
        
        /// <summary>
        /// Get cached local notification model from master data from id
        /// </summary>
        /// <param name="id">Id model</param>
        /// <returns>Cached model</returns>
        public INotification GetLocalNotificationDataById(long id)
        {
            // Returns whatever the data model service returns for a missing id; no check is made
            // here.
            INotification localNotificationModel = _dataModelService.GetMasterDataModelEntryById<INotification>(id);
            return localNotificationModel;
        }
        
        /// <summary>
        /// Get cached local notification popup model from master data from id
        /// </summary>
        /// <param name="id">Id model</param>
        /// <returns>Cached model</returns>
        public INotificationPopup GetLocalNotificationPopupDataById(long id)
        {
            INotificationPopup notificationPopupModel = _dataModelService.GetMasterDataModelEntryById<INotificationPopup>(id);
            return notificationPopupModel;
        }
    }
}
