/*
 * Turns drag gestures on a UI surface into a single float and forwards taps to buttons beneath it.
 * The surface receives pointer and drag events that the buttons would otherwise get. On pointer
 * down it presses any interactable button under the pointer. Starting a drag releases every button
 * and marks the gesture as a drag. A pointer up with no drag replays down, up and click on the
 * button under the pointer. Drag deltas are reduced to one axis and passed to the onSwipe callback
 * supplied through Init.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;

namespace BridaFen.Pulse.App.Controllers.Common
{
    public class SwipeDetector : MonoBehaviour, IBeginDragHandler, IEventSystemHandler, IEndDragHandler, IDragHandler, IPointerDownHandler, IPointerUpHandler
    {
        private enum SWIPE_DIRECTION
        {
            HORIZONTAL,
            VERTICAL
        };

        /// <summary>
        /// When true, every OnDrag delta is reported. When false, only the delta of the final drag
        /// event at OnEndDrag is reported.
        /// </summary>
        [SerializeField]
        bool notifyOndDrag = true;
        [SerializeField]
        private SWIPE_DIRECTION swipeDirection;
        [SerializeField]
        private Button[] buttons;
        [SerializeField]
        private Canvas parentCanvas;

        /// <summary>
        /// Reset on each pointer down and set when a drag begins, so a pointer up after any drag
        /// produces no button click.
        /// </summary>
        private bool dragging = false;
        private Action<float> onSwipe;

        /// <summary>
        /// Replaces the serialized button list with every Button under parentCanvas. The callback
        /// is stored only when parentCanvas is assigned.
        /// </summary>
        public void Init(Action<float> onSwipe)
        {
            if (parentCanvas != null)
            {
                buttons = parentCanvas.GetComponentsInChildren<Button>();
                this.onSwipe = onSwipe;
            }
        }

        public void OnBeginDrag(PointerEventData eventData)
        {
            dragging = true;
            // Releases every tracked button so none stays in its pressed look once the gesture
            // becomes a swipe.
            foreach (var button in buttons)
            {
                button.OnPointerUp(eventData);
            }
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            if (!notifyOndDrag)
                AlertSwipe(eventData.delta);
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            if (eventData != null && !dragging)
            {
                foreach (var button in buttons)
                {
                    if (button.targetGraphic == null)
                    {
                        continue;
                    }

                    // Hit-tests against each button's target graphic in screen space, using the
                    // camera that delivered the press.
                    bool result = RectTransformUtility.RectangleContainsScreenPoint(button.targetGraphic.rectTransform, eventData.position, eventData.pressEventCamera);

                    if (button.IsInteractable())
                    {
                        if (result)
                        {
                            // Sends the full down, up, click sequence so the button shows its
                            // press and fires onClick as if it had been tapped directly.
                            button.OnPointerDown(eventData);
                            button.OnPointerUp(eventData);
                            button.OnPointerClick(eventData);
                        }
                    }
                }
            }
        }

        public void OnDrag(PointerEventData eventData)
        {
            if (notifyOndDrag)
                AlertSwipe(eventData.delta);
        }

        /// <summary>
        /// Clears the drag flag for the new gesture and shows the pressed state on interactable
        /// buttons under the pointer, so a later plain release can click them.
        /// </summary>
        public void OnPointerDown(PointerEventData eventData)
        {
            dragging = false;
            foreach (var button in buttons)
            {
                if (button.targetGraphic == null)
                {
                    continue;
                }

                bool result = RectTransformUtility.RectangleContainsScreenPoint(button.targetGraphic.rectTransform, eventData.position, eventData.pressEventCamera);

                if (button.IsInteractable())
                {
                    if (result)
                    {
                        button.OnPointerDown(eventData);
                    }
                }
            }
        }

        /// <summary>
        /// Picks the delta component that matches the configured axis. For example, with
        /// HORIZONTAL, a delta of (12, -3) reports 12.
        /// </summary>
        private void AlertSwipe(Vector2 displacement)
        {
            switch (swipeDirection)
            {
                case SWIPE_DIRECTION.VERTICAL:
                    onSwipe.Invoke(displacement.y);
                    break;
                case SWIPE_DIRECTION.HORIZONTAL:
                    onSwipe.Invoke(displacement.x);
                    break;
                default:
                    onSwipe.Invoke(displacement.magnitude);
                    break;
            }
        }
    }
}
