/*
 * Shows a badge when any checked slot of one given puzzle still has its new-card badge visible.
 * Init supplies the puzzle and refreshes. IsReady stays false until then, so Refresh never reads
 * IsVisible on a null puzzle.
 */
using System.Collections.Generic;
using BridaFen.Pulse.App.Constants;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Services;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.NotificationBadges
{
    public class NewCardInSinglePuzzleNewBadge : NotificationBadgeController
    {
        IGamerPuzzle gamerPuzzle;
        List<string> badgeIds = new List<string>();

        public void Init(IGamerPuzzle gamerPuzzle)
        {
            this.gamerPuzzle = gamerPuzzle;

            // Refresh is not overridden here, so this is the ordinary refresh.
            base.Refresh();
        }

        public override bool IsReady {
            get {
                // Refresh tests IsReady before IsVisible, so this guard stops IsVisible from
                // dereferencing a null puzzle.
                return base.IsReady && gamerPuzzle != null;
            }
        }

        public override NotificationBadgeType Type 
        {
            get { return NotificationBadgeType.NewCardInSinglePuzzleNew; }
        }

        public override bool IsVisible {
            get {
                // Cleared each time so only this check's keys are registered and queried.
                badgeIds.Clear();
                foreach(var checkedIdx in gamerPuzzle.Checked) {
                    badgeIds.Add(NotificationBadgeKeys.NewCardInPuzzleFormat(gamerPuzzle.PuzzleBoardId, checkedIdx, gamerPuzzle.PuzzleBoardModel.GetCardId(checkedIdx)));
                }
                _notificationBadgeService.AddNewBadges(badgeIds, true);

                return _notificationBadgeService.AreAnyBadgesVisible(badgeIds);
            }
        }
    }
}
