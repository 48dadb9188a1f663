/*
 * Contract for drop zones: the manager calls enter and exit as a dragged actor starts and stops
 * overlapping, and release on drop.
 */
using BridaFen.Pulse.App.DragAndDropFramework.Actors.Controllers;
using UnityEngine;

namespace BridaFen.Pulse.App.DragAndDropFramework.Targets.Controllers
{
    public abstract class DragTarget : MonoBehaviour
    {
        public abstract void OnActorEnter(DragActor actor);

        public abstract void OnActorExit(DragActor actor);

        public abstract void OnActorRelease(DragActor actor);
    }
}
