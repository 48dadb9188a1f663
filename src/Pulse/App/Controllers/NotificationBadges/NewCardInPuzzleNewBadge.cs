/*
 * Marks one puzzle slot's card as new under the key built from puzzle, slot and card ids.
 * PostInject is emptied so the badge stays not ready until Init sets the ids.
 */
using BridaFen.Pulse.App.Constants;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Services;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.NotificationBadges
{
    public class NewCardInPuzzleNewBadge : MarkOldWhenSeenBadge
    {
        long puzzleId;
        int slotIdx;
        long cardId;

        public void Init(long puzzleId, int slotIdx, long cardId)
        {
            this.puzzleId = puzzleId;
            this.slotIdx = slotIdx;
            this.cardId = cardId;

            // Calls the base PostInject directly, which marks the badge injected and refreshes it
            // now that BadgeId is meaningful.
            base.PostInject();
        }

        public override string BadgeId
        {
            get { 
                return NotificationBadgeKeys.NewCardInPuzzleFormat(puzzleId, slotIdx, cardId);
            }
        }

        public override NotificationBadgeType Type 
        {
            get { return NotificationBadgeType.NewCardInPuzzleNew; }
        }

        /// <summary>
        /// Skip abstract class's behaviour.
        /// Do nothing, not call: injected = true;RefreshInternal();
        /// </summary>
        protected override void PostInject()
        {
        }
    }
}
