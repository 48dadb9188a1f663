/*
 * Decides whether a press on a card becomes a tap, a scroll of the enclosing ScrollRect, or a drag
 * handed to a DragGeneralController. Pointer down starts a per-frame timer. If the pointer is held
 * for 0.25 s before any drag begins, the card is marked as receiving drag, its view is enlarged,
 * and the manager gets a long tap. After that, drag events go to the manager instead of the parent
 * scroll. Pointer up reports a short tap or a pointer up, then resets all per-press state.
 */
using System.Collections;
using BridaFen.Pulse.App.DragAndDropFramework.Actors.Views;
using BridaFen.Pulse.App.DragAndDropFramework.GeneralController;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace BridaFen.Pulse.App.DragAndDropFramework.Actors.Controllers
{
    public class CardDragActorController : DragActor
    {
        /// <summary>
        /// View that is enlarged on a long tap and shrunk back on reset. Its original scale is
        /// captured once, by Initialize.
        /// </summary>
        [SerializeField]
        private CardDragActorView draggableView;

        /// <summary>
        /// Optional rect used by the manager for overlap tests. When it is left empty, the card's
        /// own RectTransform is used instead.
        /// </summary>
        [SerializeField]
        private RectTransform hoveringSurface;

        /// <summary>
        /// Handle to the running long-tap check, kept so ResetDragActor can stop it.
        /// </summary>
        private IEnumerator coroutine;
        /// <summary>
        /// Seconds the pointer has been held, accumulated by CheckLongTap. OnPointerUp compares it
        /// against 0.25.
        /// </summary>
        private float timeTapping;
        /// <summary>
        /// Set once the hold reaches 0.25 s. It routes drag events to the manager rather than the
        /// parent scroll.
        /// </summary>
        private bool receivingDrag;
        /// <summary>
        /// Set when a drag begins. It ends the long-tap loop and makes the next pointer up count as
        /// a release rather than a short tap.
        /// </summary>
        private bool dragStarted;
        /// <summary>
        /// Guards view initialization, so later Initialize calls do not recapture the view's scale.
        /// </summary>
        private bool isInitialized;

        public override RectTransform HoveringSurface
        {
            get
            {
                if (hoveringSurface != null)
                {
                    return hoveringSurface;
                }

                return transform as RectTransform;
            }
        }

        /// <summary>
        /// Can be called again to rebind the manager and scroll. The view is initialized only on
        /// the first call.
        /// </summary>
        public void Initialize(DragGeneralController dragManager, ScrollRect parentScroll = null)
        {
            OriginalParent = transform.parent as RectTransform;
            CurrentDragManager = dragManager;
            ParentScroll = parentScroll;

            if (!isInitialized)
            {
                draggableView.Initialize();
            }

            isInitialized = true;
        }

        /// <summary>
        /// Also records the current parent as the home to return to on the next drag.
        /// </summary>
        public override void ResetDragActor()
        {
            StopCoroutine(coroutine);
            dragStarted = false;
            receivingDrag = false;
            if (draggableView != null)
            {
                draggableView.ResetCardScale();
            }

            OriginalParent = transform.parent as RectTransform;
        }

        /// <summary>
        /// Only the scroll is notified here. The manager finishes a drag from OnPointerUp.
        /// </summary>
        public override void OnEndDrag(PointerEventData eventData)
        {
            if (!receivingDrag && ParentScroll != null)
            {
                ParentScroll.OnEndDrag(eventData);
            }
        }

        public override void OnDrag(PointerEventData eventData)
        {
            if (!receivingDrag)
            {
                if (ParentScroll != null)
                {
                    ParentScroll.OnDrag(eventData);
                }
            }
            else
            {
                if (CurrentDragManager != null)
                {
                    CurrentDragManager.OnDrag(this);
                }
            }
        }

        /// <summary>
        /// When there is no parent scroll, the manager receives begin drag even if no long tap has
        /// happened yet.
        /// </summary>
        public override void OnBeginDrag(PointerEventData eventData)
        {
            dragStarted = true;
            if (!receivingDrag && ParentScroll != null)
            {
                ParentScroll.OnBeginDrag(eventData);
            }
            else
            {
                CurrentDragManager.OnBeginDrag(this);
            }
        }

        /// <summary>
        /// Example: released after 0.1 s with no drag gives OnShortTap, while released after 0.3 s,
        /// or after any drag, gives OnPointerUp.
        /// </summary>
        public override void OnPointerUp(PointerEventData eventData)
        {
            if (timeTapping < 0.25f && !dragStarted)
            {
                if (CurrentDragManager != null)
                {
                    CurrentDragManager.OnShortTap(this);
                }
            }
            else
            {
                if (CurrentDragManager != null)
                {
                    CurrentDragManager.OnPointerUp(this);
                }
            }
            ResetDragActor();
        }

        public override void OnPointerDown(PointerEventData eventData)
        {
            OriginalParent = transform.parent as RectTransform;
            // A fresh coroutine is made for each press and stored so it can be stopped.
            coroutine = CheckLongTap();
            StartCoroutine(coroutine);

            if (CurrentDragManager != null)
            {
                CurrentDragManager.OnPointerDown(this);
            }
        }

        private IEnumerator CheckLongTap()
        {
            timeTapping = 0;
            while (!dragStarted)
            {
                timeTapping += Time.deltaTime;
                if (timeTapping >= 0.25f)
                {
                    receivingDrag = true;
                    if (draggableView != null)
                    {
                        draggableView.ScaleCard();
                    }
                    if (CurrentDragManager != null)
                    {
                        CurrentDragManager.OnLongTap(this);
                    }
                    yield break;
                }
                // Yields once per frame, so Time.deltaTime sums to the real hold time.
                yield return new WaitForEndOfFrame();
            }
        }
    }
}
