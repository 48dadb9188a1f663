/*
 * Shows the badge while the research service reports at least one completed research at the
 * current server time.
 */
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.Domain.ResearchModule.Services;
using BridaFen.Supernova.Client;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.NotificationBadges{
    public class MasteryCompleteAlertBadge : ContinuousRefreshNotificationBadgeController {
        [Inject]
        IResearchService _researchService;
        System.DateTime now;

        public override NotificationBadgeType Type {
            get { return NotificationBadgeType.MasteryCompleteAlert; }
        }

        public override bool IsVisible {
            get {
                // The server time is converted to a DateTime on every read, so the result follows
                // the clock.
                now = ServerTime.UnixTimeStampToDateTime(ServerTime.CurrentServerUnixTime);
                return _researchService.GetAllCompletedResearchs (now) > 0;
            }
        }
    }
}
