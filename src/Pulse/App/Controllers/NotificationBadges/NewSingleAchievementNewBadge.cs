/*
 * Shows a badge for one achievement given by Init. IsReady stays false until Init supplies it.
 */
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.Domain.AchievementModule.Constants;
using BridaFen.Pulse.Domain.GamerModule;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.NotificationBadges
{
    public class NewSingleAchievementNewBadge : NotificationBadgeController
    {
        IGamerAchievement gamerAchievement;
        
        public void Init(IGamerAchievement gamerAchievement)
        {
            this.gamerAchievement = gamerAchievement;
            base.Refresh();
        }
        
        public override bool IsReady {
            get {
                return base.IsReady && gamerAchievement != null;
            }
        }
        
        public override NotificationBadgeType Type 
        {
            get { return NotificationBadgeType.NewSingleAchievementNew; }
        }
        
        public override bool IsVisible
        {
            // A Seen value of 1 counts as new, unless the status is NOT_FOUND.
            get { return gamerAchievement.Seen == 1 && gamerAchievement.StatType != AchievementConstants.AchievementStatus.NOT_FOUND; }
        }
    }
}
