/*
 * Coordinates a single card drag at a time among many DragActors and a fixed list of DragTargets.
 * Each pointer down records the actor as allowed only if no other actor was already pressed, so a
 * second simultaneous finger cannot tap or drag. A long tap by an allowed actor makes it the
 * current drag actor and reparents it under draggingCanvas. Each OnDrag then moves it to the
 * pointer and updates which targets it overlaps. Pointer up puts it back, releases it on the most
 * recently entered target, and clears state, while pausing the app cancels the drag.
 */
using System;
using System.Collections.Generic;
using BridaFen.Pulse.App.DragAndDropFramework.Actors.Controllers;
using BridaFen.Pulse.App.DragAndDropFramework.Targets.Controllers;
using UnityEngine;

namespace BridaFen.Pulse.App.DragAndDropFramework.GeneralController
{
    public class DragGeneralController : MonoBehaviour
    {
        [SerializeField]
        private List<DragTarget> targets;

        [SerializeField]
        private Canvas draggingCanvas;

        /// <summary>
        /// Actor being dragged, or null when there is none. It is set only by OnLongTap.
        /// </summary>
        private DragActor currentDragActor;
        /// <summary>
        /// Targets currently overlapped, in order of entry. The last one receives the release.
        /// </summary>
        private List<DragTarget> hoveringTargets = new List<DragTarget>();
        /// <summary>
        /// Per-press permission for each actor: true only for an actor that was pressed while no
        /// other was. It is cleared whenever any pointer lifts.
        /// </summary>
        private Dictionary<DragActor, bool> allowTapAction = new Dictionary<DragActor, bool>();

        /// <summary>
        /// Number of actors pressed since the last pointer up.
        /// </summary>
        public int InteractingItems => allowTapAction.Keys.Count;
        public Action<DragActor> OnBeginDragCallback = a => { };
        public Action<DragActor> OnDragCallback = a =>{};
        public Action<DragActor> OnEndDragCallback = a => {};
        public Action<DragActor> OnPointerDownCallback = a =>{};
        public Action<DragActor> OnPointerUpCallback = a =>{};
        public Action<DragActor> OnShortTapCallback = a => { };
        public Action<DragActor> OnLongTapCallback = a => { };

        public void OnBeginDrag(DragActor actor)
        {
            if (OnBeginDragCallback != null)
            {
                OnBeginDragCallback(actor);
            }
        }

        public void OnEndDrag(DragActor actor)
        {
            if (OnEndDragCallback != null)
            {
                OnEndDragCallback(actor);
            }
        }

        public void OnPointerDown(DragActor actor)
        {
            if (!allowTapAction.ContainsKey(actor) && actor != null)
            {
                // The count is read before the add. Example: the first actor pressed sees 0 and
                // gets true, and a second pressed while the first is held sees 1 and gets false.
                allowTapAction.Add(actor, InteractingItems == 0);
            }
            
            if(OnPointerDownCallback!=null)
            {
                OnPointerDownCallback(actor);
            }
        }

        public void OnPointerUp(DragActor actor)
        {
            // Clears permissions for every actor on any release. An actor still held afterwards
            // has no entry, so it counts as not allowed.
            allowTapAction.Clear();
            // Releases of actors that are not being dragged stop here, without
            // OnPointerUpCallback.
            if (currentDragActor == null || actor != currentDragActor) return;
            var t = actor.transform as RectTransform;
            t.SetParent(actor.OriginalParent);
            // Zero anchored position snaps the actor back into its slot in the original parent.
            t.anchoredPosition3D = Vector3.zero;
            
            if (hoveringTargets.Count > 0)
            {
                // The most recently entered overlapping target receives the drop.
                var target = hoveringTargets[hoveringTargets.Count - 1];
                target.OnActorRelease(actor);
            }

            // All overlapped targets get exit after the release, including the one that received
            // it.
            for (var i = 0; i < hoveringTargets.Count; i++)
            {
                hoveringTargets[i].OnActorExit(currentDragActor);
            }
			
            currentDragActor = null;
            hoveringTargets.Clear();
            
            if(OnPointerUpCallback!=null)
            {
                OnPointerUpCallback(actor);
            }
        }

        public void OnDrag(DragActor actor)
        {
            if (currentDragActor == null || actor != currentDragActor) return;

            var isActorAllowed = false;
            // A missing entry and a false entry are both rejected.
            if (!allowTapAction.TryGetValue(actor, out isActorAllowed) || !isActorAllowed)
            {
                return;
            }
            
            var r = Vector2.zero;
            // Converts the pointer's screen position into draggingCanvas local space, then back to
            // world space with TransformPoint before assigning it.
            RectTransformUtility.ScreenPointToLocalPointInRectangle(
                draggingCanvas.transform as RectTransform,
                Input.mousePosition,
                Camera.main, out r);

            // Overlap is checked before the move below, so it reflects the actor's position from
            // the previous drag event.
            CheckHovering();

            currentDragActor.transform.position = draggingCanvas.transform.TransformPoint(r);
            
            if(OnDragCallback!=null)
            {
                OnDragCallback(actor);
            }
        }

        public void OnLongTap(DragActor actor)
        {
            // Long taps are ignored while another drag is active.
            if (currentDragActor != null) return;

            if (actor != null)
            {
                var isActorAllowed = false;
                if (!allowTapAction.TryGetValue(actor, out isActorAllowed) || !isActorAllowed)
                {
                    return;
                }

                currentDragActor = actor;

                // Moving the actor under draggingCanvas lets it travel over other UI.
                actor.transform.SetParent(draggingCanvas.transform);
            }

            // A null actor skips the checks but still reaches the callback.
            if (OnLongTapCallback != null)
            {
                OnLongTapCallback(actor);
            }
        }

        /// <summary>
        /// A short tap consumes the actor's entry either way. The callback fires only if the actor
        /// was allowed.
        /// </summary>
        public void OnShortTap(DragActor actor)
        {
            if (actor != null)
            {
                var isActorAllowed = false;
                if (!allowTapAction.TryGetValue(actor, out isActorAllowed) || !isActorAllowed)
                {
                    allowTapAction.Remove(actor);
                    return;
                }

                allowTapAction.Remove(actor);
                if (OnShortTapCallback != null)
                {
                    OnShortTapCallback(actor);
                }
            }
        }

        /// <summary>
        /// Compares screen rects of each target and the current actor's HoveringSurface. It
        /// requires currentDragActor to be set. Enter fires when overlap starts and exit when it
        /// ends.
        /// </summary>
        public void CheckHovering()
        {
            for (var i = 0; i < targets.Count; i++)
            {
                var t = targets[i];
                var r1 = t.transform as RectTransform;
                var r2 = currentDragActor.HoveringSurface;

                var rc1 = UIExtensions.GetScreenRect(r1, draggingCanvas);
                var rc2 = UIExtensions.GetScreenRect(r2, draggingCanvas);

                var isHovering = rc1.Overlaps(rc2);

                if (isHovering && !hoveringTargets.Contains(t))
                {
                    hoveringTargets.Add(t);
                    t.OnActorEnter(currentDragActor);
                }
                else if (!isHovering && hoveringTargets.Contains(t))
                {
                    hoveringTargets.Remove(t);
                    t.OnActorExit(currentDragActor);    
                }
            }
        }

        /// <summary>
        /// Like a pointer up, but no target receives a release, and the actor itself is reset.
        /// </summary>
        private void CancelDrag()
        {
            if (currentDragActor == null){ return; }
            allowTapAction.Remove(currentDragActor);
            
            var t = currentDragActor.transform as RectTransform;
            t.SetParent(currentDragActor.OriginalParent);
            t.anchoredPosition3D = Vector3.zero;

            for (var i = 0; i < hoveringTargets.Count; i++)
            {
                hoveringTargets[i].OnActorExit(currentDragActor);
            }
			currentDragActor.ResetDragActor();
            // Kept so the callback still gets the actor after the field is nulled.
            var cancelledActor = currentDragActor;
            currentDragActor = null;
            hoveringTargets.Clear();

            if (OnPointerUpCallback != null)
            {
                OnPointerUpCallback(cancelledActor);
            }
        }

        /// <summary>
        /// Called by Unity when the app is paused or resumed. Only pausing cancels.
        /// </summary>
        public void OnApplicationPause(bool paused)
        {
            if (paused)
            {
                CancelDrag();
            }
        }
    }
}
