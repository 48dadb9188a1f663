/*
 * Shows how many achievements the current gamer has completed, reads that number again on every
 * continuous refresh, and is visible whenever it is above zero.
 */
using System;
using BridaFen.Pulse.Domain.Services;
using Zenject;
using BridaFen.Pulse.App.LoadingModule;

namespace BridaFen.Pulse.App.Controllers.NotificationBadges
{
    public class CompletedAchievementsCountBadge : ContinuousRefreshNotificationBadgeController
    {
        [Inject]
        private IGamerService _gamerService;

        private int completedAchievementsCount = 0;

        public override int Count
        {
            get
            {
                return completedAchievementsCount;
            }
        }

        public override void Refresh()
        {
            // The count is stored before base.Refresh, so Count and IsVisible see the new value.
            completedAchievementsCount = _gamerService.GetCurrentGamer().CompletedAchievementsCount;
            base.Refresh();
        }

        public override NotificationBadgeType Type => NotificationBadgeType.CompletedAchievementsCount;

        public override bool IsVisible => completedAchievementsCount > 0;
    }
}
