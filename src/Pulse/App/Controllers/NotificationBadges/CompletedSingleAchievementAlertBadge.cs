/*
 * Shows an alert for one achievement while its status is COMPLETED; Init supplies the achievement
 * and refreshes.
 */
using BridaFen.Pulse.Domain.AchievementModule.Constants;
using BridaFen.Pulse.Domain.GamerModule;
using System;
using BridaFen.Pulse.App.LoadingModule;

namespace BridaFen.Pulse.App.Controllers.NotificationBadges
{
    public class CompletedSingleAchievementAlertBadge : NotificationBadgeController
    {
        private IGamerAchievement gamerAchievement;

        public void Init(IGamerAchievement gamerAchievement)
        {
            this.gamerAchievement = gamerAchievement;
            Refresh();
        }

        public override bool IsReady
        {
            get
            {
                // Not ready until Init has run, since IsVisible reads the achievement without a
                // null check.
                return base.IsReady && gamerAchievement != null;
            }
        }

        public override NotificationBadgeType Type => NotificationBadgeType.CompletedSingleAchievementAlert;

        public override bool IsVisible => gamerAchievement.StatType == AchievementConstants.AchievementStatus.COMPLETED; 
    }
}
