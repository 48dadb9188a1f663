/*
 * Declares visibility checks and updates for notification badges keyed by string id. Each
 * single-id call is paired with a List<string> variant.
 */
using System.Collections.Generic;
using BridaFen.Pulse.App.LoadingModule;

namespace BridaFen.Pulse.App.Services
{
    public interface INotificationBadgeService
    {
        /// <summary>
        /// startingValue is a nullable bool that defaults to null, and save defaults to true on
        /// every call that takes it.
        /// </summary>
        bool IsBadgeVisible(string id, bool? startingValue = null, bool save = true);
        bool AreAnyBadgesVisible(List<string> ids, bool? startingValue = null, bool save = true);
        void SetBadgeVisible(string id, bool isVisible, bool save = true);
        void SetBadgesVisible(List<string> ids, bool isVisible, bool save = true);
        void AddNewBadge(string id, bool save = true);
        void AddNewBadges(List<string> ids, bool save = true);
        void RefreshAllActiveBadges(NotificationBadgeType type = NotificationBadgeType.All);
    }
}
