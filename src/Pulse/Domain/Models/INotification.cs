/*
 * Contract for a notification with a name, int type, message and key, category, priority, target
 * screen, repeat count and interval, int start and end bounds, ReqVer and background. It also
 * exposes a get-only flag reporting whether localization is set up.
 */
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.Models
{
    public interface INotification : IDataModel, ILocalizedDataModel, IMasterDataModel
    {
        long Id { get; set; }
        string Name { get; set; }
        int Type { get; set; }
        bool IsLocalizationSetup { get; }
        string Message { get; set; }
        string MessageLK { get; set; }
        /// <summary>
        /// Unlike the other text members, the title is looked up from a key supplied by the caller
        /// instead of being held as a property.
        /// </summary>
        string GetLocalizedTitle(string titleKey);
        string LocalizedMessage { get; }
        /// <summary>
        /// Returns the notification's data as a string; the format is left to implementers.
        /// </summary>
        string SerializeNotificationData();
        int Category { get; set; }
        int Priority { get; set; }
        string TakeToScreen { get; set; }
        int RepeatTimes { get; set; }
        int RepeatInterval { get; set; }
        int StartAt { get; set; }
        int EndAt { get; set; }
        string ReqVer { get; set; }
        string Background { get; set; }
    }
}
