/*
 * Drop zone for removing cards. While a card overlaps it, the card's opacity feedback is on.
 * Releasing the card here turns the feedback off and asks deckController to remove the card's
 * character. Actors without DeckListCardController are ignored.
 */
using BridaFen.Pulse.App.Controllers.Card;
using BridaFen.Pulse.App.Controllers.Deck;
using BridaFen.Pulse.App.DragAndDropFramework.Actors.Controllers;
using BridaFen.Pulse.App.DragAndDropFramework.Targets.Views;
using UnityEngine;

namespace BridaFen.Pulse.App.DragAndDropFramework.Targets.Controllers
{
    public class RemoveAreaDragTargetController : DragTarget
    {
        [SerializeField]
        private RemoveAreaDragTargetView targetView;
        
        [SerializeField]
        private DeckController deckController;

        public override void OnActorEnter(DragActor actor)
        {
            var card = actor.GetComponent<DeckListCardController>();

            if (card != null)
            {
                card.ShowOpacity(true);
            }
        }

        public override void OnActorExit(DragActor actor)
        {
            var card = actor.GetComponent<DeckListCardController>();

            if (card != null)
            {
                card.ShowOpacity(false);
            }
        }

        public override void OnActorRelease(DragActor actor)
        {
            var card = actor.GetComponent<DeckListCardController>();

            if (card != null)
            {
                card.ShowOpacity(false);
                // Removal is keyed by the card's Character, not by the card object.
                deckController.RemoveCard(card.CharacterCellData.Character);
            }
        }
    }
}
