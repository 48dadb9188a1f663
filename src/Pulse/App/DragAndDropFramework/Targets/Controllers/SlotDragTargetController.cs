/*
 * Connects a CardSlot to the drag system by forwarding hover enter, hover exit and drop of a card
 * actor to the slot, and ignoring non-card actors. The manager calls exit after release, so the
 * slot receives OnCardDropped and then OnCardHoverExit for the same card.
 */
using BridaFen.Pulse.App.Controllers.Card;
using BridaFen.Pulse.App.Controllers.Deck;
using BridaFen.Pulse.App.DragAndDropFramework.Actors.Controllers;
using BridaFen.Pulse.App.DragAndDropFramework.Targets.Views;
using UnityEngine;

namespace BridaFen.Pulse.App.DragAndDropFramework.Targets.Controllers
{
    public class SlotDragTargetController : DragTarget
    {
        [SerializeField]
        private SlotDragTargetView targetView;

        [SerializeField]
        private CardSlot cardSlot;

        public override void OnActorEnter(DragActor actor)
        {
            var card = actor.GetComponent<DeckListCardController>();
            if (card != null)
            {
                cardSlot.OnCardHoverEnter(card);
            }
        }

        public override void OnActorExit(DragActor actor)
        {
            var card = actor.GetComponent<DeckListCardController>();

            if (card != null)
            {
                cardSlot.OnCardHoverExit(card);
            }
        }

        public override void OnActorRelease(DragActor actor)
        {
            var card = actor.GetComponent<DeckListCardController>();

            if (card == null)
            {
                return;
            }

            cardSlot.OnCardDropped(card);
        }
    }
}
