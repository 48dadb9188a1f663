/*
 * Shows the badge while the research service reports at least one idle tree.
 */
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.Domain.ResearchModule.Services;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.NotificationBadges {
    public class MasterySlotAvailableAlertBadge: NotificationBadgeController{
        [Inject]
        IResearchService _researchService;

        public override NotificationBadgeType Type {
            get {
                return NotificationBadgeType.MasterySlotAvailableAlert;
            }
        }

        public override bool IsVisible {
            get {
                return _researchService.GetAllIdleTrees () > 0;
            }
        }

    }
}
