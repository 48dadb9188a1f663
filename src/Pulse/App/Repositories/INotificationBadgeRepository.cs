/*
 * Declares badge visibility storage keyed by string id, for one id or a list. Every call takes a
 * save flag that defaults to true, and the read calls also take an optional starting value.
 */
using BridaFen.Pulse.App.LoadingModule;
using System.Collections.Generic;

namespace BridaFen.Pulse.App.Repositories
{
    public interface INotificationBadgeRepository
    {
        bool IsBadgeVisible(string id, bool? startingValue = null, bool save = true);
        bool AreAnyBadgesVisible(List<string> ids, bool? startingValue = null, bool save = true);
        void SetBadgeVisible(string id, bool isVisible, bool save = true);
        void SetBadgesVisible(List<string> ids, bool isVisible, bool save = true);
        void AddNewBadge(string id, bool save = true);
        void AddNewBadges(List<string> ids, bool save = true);

        // Call this to make notification badges which are currently active learn about NEW badges
        void RefreshAllActiveBadges(NotificationBadgeType type = NotificationBadgeType.All);
    }
}
