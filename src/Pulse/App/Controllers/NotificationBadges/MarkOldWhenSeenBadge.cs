/*
 * Reading IsVisible consumes the stored state: once it reports true for the subclass's BadgeId, it
 * stores false, so later reads return false until that id is set visible again.
 */
using BridaFen.Pulse.App.LoadingModule;

namespace BridaFen.Pulse.App.Controllers.NotificationBadges
{
    public abstract class MarkOldWhenSeenBadge : NotificationBadgeController
    {
        public abstract string BadgeId { get;}

        private bool newIsVisible;

        public override bool IsVisible
        {
            get
            {
                newIsVisible = _notificationBadgeService.IsBadgeVisible(BadgeId);

                if (newIsVisible)
                {
                    _notificationBadgeService.SetBadgeVisible(BadgeId, false);
                }

                return newIsVisible;
            }
        }

    }

}
