/*
 * Shows the gamer's unread news count. Each refresh reads it from the current gamer data before
 * drawing.
 */
using System;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.Domain.Services;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.NotificationBadges
{
    public class UnreadNewsCountBadge : ContinuousRefreshNotificationBadgeController
    {
        [Inject] IGamerService _gamerService;

        private int unReadNewsCount = 0;

        public override int Count
        {
            get { return unReadNewsCount; }
        }

		public override void Refresh()
        {
			// Stored first because the base refresh reads Count and IsVisible.
			unReadNewsCount = _gamerService.GetCurrentGamerSub().UnreadNewsCount;
            base.Refresh();
        }

        public override NotificationBadgeType Type 
        {
            get { return NotificationBadgeType.UnreadNewsCount; }
        }

        public override bool IsVisible 
        {
            get
            {
                return unReadNewsCount > 0;
            }
        }
    }
}
