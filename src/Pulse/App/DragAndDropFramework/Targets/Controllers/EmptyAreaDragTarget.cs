/*
 * Drop zone that reacts only to release. When the released actor has a DeckListCardController, it
 * passes that card to OnActorReleaseCallback, while enter and exit do nothing.
 */
using BridaFen.Pulse.App.Controllers.Card;
using BridaFen.Pulse.App.DragAndDropFramework.Actors.Controllers;
using BridaFen.Pulse.App.DragAndDropFramework.Targets.Views;
using UnityEngine;

namespace BridaFen.Pulse.App.DragAndDropFramework.Targets.Controllers
{
    public class EmptyAreaDragTarget : DragTarget
    {
        /// <summary>
        /// Defaults to an empty lambda. Actors without a card component never reach it.
        /// </summary>
        public System.Action<DeckListCardController> OnActorReleaseCallback = (a) => { };

        public override void OnActorEnter(DragActor actor)
        {
        }

        public override void OnActorExit(DragActor actor)
        {
        }

        public override void OnActorRelease(DragActor actor)
        {
            var card = actor.GetComponent<DeckListCardController>();

            if (card == null)
            {
                return;
            }

            if (OnActorReleaseCallback != null)
            {
                OnActorReleaseCallback(card);
            }
        }
    }
}
