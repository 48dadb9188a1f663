/*
 * Makes a button that lies over another button, copies its screen position and size, and passes
 * each pointer and selection event it overrides on to that target after handling the event itself.
 * Each frame Update assigns Target again, which runs the targetRect setter. That setter takes the
 * target's world position to screen space through the target's camera, then back into world space
 * through this canvas's camera, and sets offsets from the target's screen rect. Canvases and
 * cameras are looked up on first use and cached.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace BridaFen.Pulse.App.Controllers.Tutorial
{
    public class PhantomButton : Button
    {
        /// <summary>
        /// The button being copied, set in the inspector or through Target; while it is null,
        /// events are not forwarded.
        /// </summary>
        [SerializeField] private Button m_TargetButton;
        /// <summary>
        /// These caches are refilled only while they compare null, so a canvas or camera that
        /// changes but stays alive is not picked up.
        /// </summary>
        private Canvas phantomCanvas;
        private Canvas anchorCanvas;
        private Camera phantomCam;
        private Camera anchorCam;

        private Canvas PhantomCanvas
        {
            get
            {
                if (phantomCanvas == null)
                {
                    phantomCanvas = GetComponentInParent<Canvas>();
                }

                return phantomCanvas;
            }
        }

        private Canvas AnchorCanvas
        {
            get
            {
                if (anchorCanvas == null)
                {
                    anchorCanvas = m_TargetButton.GetComponentInParent<Canvas>();
                }

                return anchorCanvas;
            }
        }

        /// <summary>
        /// Returns null when there is no parent canvas; a canvas without a worldCamera leaves the
        /// cache null, so it is read again on each access.
        /// </summary>
        private Camera PhantomCam
        {
            get
            {
                if (PhantomCanvas == null)
                {
                    return null;
                }

                if (phantomCam == null)
                {
                    phantomCam = PhantomCanvas.worldCamera;
                }

                return phantomCam;
            }
        }

        private Camera AnchorCam
        {
            get
            {
                if (anchorCam == null)
                {
                    anchorCam = m_TargetButton.FindMyCamera(true, true, true);
                }

                return anchorCam;
            }
        }

        public Button Target
        {
            get => m_TargetButton;
            // A null value is ignored, so the old target and layout stay; any non-null value, even
            // the current one, runs the layout again through targetRect.
            set
            {
                if (value == null)
                {
                    return;
                }

                m_TargetButton = value;
                targetRect = m_TargetButton.GetComponent<RectTransform>();
            }
        }

        /// <summary>
        /// Forwarded events still reach the target, but the listeners this removes no longer run;
        /// persistent listeners set in the inspector are not touched by RemoveAllListeners.
        /// </summary>
        public void DisableButtonActions()
        {
            m_TargetButton.onClick.RemoveAllListeners();
        }

        /// <summary>
        /// This write-only property acts as a layout routine and stores nothing.
        /// </summary>
        private RectTransform targetRect
        {
            set
            {
                // Layout is skipped until this canvas, the target's canvas and its camera can all
                // be found.
                if (PhantomCanvas == null || AnchorCam == null || AnchorCanvas == null)
                {
                    return;
                }

                RectTransform rectTransform = GetComponent<RectTransform>();

                Vector3 screenPos = AnchorCam.WorldToScreenPoint(value.position);
                // With no camera, the screen point is used as the position directly, keeping this
                // object's own z.
                Vector3 worldPos = PhantomCam != null
                    ? PhantomCam.ScreenToWorldPoint(screenPos)
                    : new Vector3(screenPos.x, screenPos.y, transform.position.z);
                transform.position = worldPos;

                // The rect's min corner becomes offsetMin and its max corner offsetMax; for
                // example, a rect from (100,50) to (300,150) gives offsets (100,50) and (300,150),
                // so the final size also depends on this RectTransform's anchors.
                Rect screenRect = value.GetScreenRect(AnchorCanvas, PhantomCanvas);

                float rtAX = screenRect.min.x;
                float rtAY = screenRect.min.y;
                float rtBX = screenRect.max.x;
                float rtBY = screenRect.max.y;
                Vector2 rtA = new Vector2(rtAX, rtAY);
                Vector2 rtB = new Vector2(rtBX, rtBY);
                rectTransform.offsetMin = rtA;
                rectTransform.offsetMax = rtB;
            }
        }

        /// <summary>
        /// Sets anchoredPosition and drops z in the conversion to Vector2; the next Update layout
        /// overwrites it while a target is set.
        /// </summary>
        public Vector3 WorldPos
        {
            set
            {
                RectTransform rectTransform = GetComponent<RectTransform>();
                rectTransform.anchoredPosition = value;
            }
        }

        public override void OnPointerClick(PointerEventData eventData)
        {
            // The base runs first, so this button's own handling comes before the target gets the
            // same event data; each override below uses this order.
            base.OnPointerClick(eventData);
            if (m_TargetButton != null)
            {
                m_TargetButton.OnPointerClick(eventData);
            }
        }

        public override void OnSubmit(BaseEventData eventData)
        {
            base.OnSubmit(eventData);
            if (m_TargetButton != null)
            {
                m_TargetButton.OnSubmit(eventData);
            }
        }

        public override void OnDeselect(BaseEventData eventData)
        {
            base.OnDeselect(eventData);
            if (m_TargetButton != null)
            {
                m_TargetButton.OnDeselect(eventData);
            }
        }

        public override void OnMove(AxisEventData eventData)
        {
            base.OnMove(eventData);
            if (m_TargetButton != null)
            {
                m_TargetButton.OnMove(eventData);
            }
        }

        public override void OnPointerDown(PointerEventData eventData)
        {
            base.OnPointerDown(eventData);
            if (m_TargetButton != null)
            {
                m_TargetButton.OnPointerDown(eventData);
            }
        }

        public override void OnPointerEnter(PointerEventData eventData)
        {
            base.OnPointerEnter(eventData);
            if (m_TargetButton != null)
            {
                m_TargetButton.OnPointerEnter(eventData);
            }
        }

        public override void OnPointerExit(PointerEventData eventData)
        {
            base.OnPointerExit(eventData);
            if (m_TargetButton != null)
            {
                m_TargetButton.OnPointerExit(eventData);
            }
        }

        public override void OnPointerUp(PointerEventData eventData)
        {
            base.OnPointerUp(eventData);
            if (m_TargetButton != null)
            {
                m_TargetButton.OnPointerUp(eventData);
            }
        }

        public override void OnSelect(BaseEventData eventData)
        {
            base.OnSelect(eventData);
            if (m_TargetButton != null)
            {
                m_TargetButton.OnSelect(eventData);
            }
        }

        private void Update()
        {
            // Assigning this every frame keeps the copy following a target that moves or resizes.
            Target = m_TargetButton;
        }
    }
}
