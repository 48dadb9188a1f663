/*
 * Visible while the event service returns a live arena event of type "GW". The lookup repeats on
 * each continuous refresh, so the badge appears and disappears with that event.
 */
using Zenject;
using BridaFen.Pulse.Domain.EventModule.Services;
using BridaFen.Pulse.App.LoadingModule;

namespace BridaFen.Pulse.App.Controllers.NotificationBadges
{
    public class LiveGuildWarAlertBadge : ContinuousRefreshNotificationBadgeController
    {
        [Inject]
        private IEventService _eventService;

        public override NotificationBadgeType Type
        {
            get
            {
                return NotificationBadgeType.LiveGuildWarAlert;
            }
        }

        public override bool IsVisible
        {
            get
            {
                var gwEvent = _eventService.GetLiveArenaEventByType("GW");
                return gwEvent != null;
            }
        }
    }
}
