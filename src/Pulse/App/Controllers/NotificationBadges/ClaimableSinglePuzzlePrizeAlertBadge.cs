/*
 * Shows an alert for one puzzle while that puzzle has claimable prizes; Init supplies the puzzle
 * and refreshes.
 */
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.Domain.GamerModule;
using System;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.NotificationBadges
{
    public class ClaimableSinglePuzzlePrizeAlertBadge : NotificationBadgeController
    {
        private IGamerPuzzle gamerPuzzle;

        public void Init(IGamerPuzzle gamerPuzzle)
        {
            this.gamerPuzzle = gamerPuzzle;
            Refresh();
        }

        public override bool IsReady
        {
            get
            {
                // Stays not ready until Init supplies a puzzle, because IsVisible reads the puzzle
                // without a null check.
                return base.IsReady && gamerPuzzle != null;
            }
        }

        public override NotificationBadgeType Type
        {
            get
            {
                return NotificationBadgeType.ClaimableSinglePuzzlePrizeAlert;
            }
        }

        public override bool IsVisible
        {
            get
            {
                return gamerPuzzle.HasClaimablePrizes;
            }
        }
    }
}
