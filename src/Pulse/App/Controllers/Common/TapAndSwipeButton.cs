/*
 * Button that tells taps from swipes. While the pointer drags, its deltas add up, and once their
 * length passes a threshold set in inches the gesture counts as a swipe. On drag end a swipe fires
 * onSwipe with the total delta and plays an optional sound. While isSwipe is set, click and submit
 * are suppressed. Taps go to the normal button click, or to the TapOverrideComponent when one is
 * assigned.
 */
using System;
using BridaFen.Pulse.App.AudioModule;
using BridaFen.Pulse.Domain.AudioModule;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Serialization;
using UnityEngine.UI;

namespace BridaFen.Pulse.App.Controllers.Common
{
    public class TapAndSwipeButton : MultiTransitionButton,
        IEndDragHandler,
        IDragHandler
    {
        [SerializeField] private TapOverrideComponent m_TapOverride;
        [SerializeField]
        public AudioTrigger m_SwipeSoundTrigger;

        private bool isSwipe;

        /// <summary>
        /// Used when Screen.dpi reports 0, which it does when the platform cannot tell its density.
        /// </summary>
        private float DEFAULT_DPI = 200f;

        // this is in inches
        [SerializeField]
        public float m_SwipeLength = 0.5f;

        [Serializable]
        public class ButtonSwipeEvent : UnityEvent<SwipeEventData>
        {
        }

        // Event delegates triggered on swipe.
        [FormerlySerializedAs("onSwipe")] [SerializeField]
        private ButtonSwipeEvent m_OnSwipe = new ButtonSwipeEvent();

        public ButtonSwipeEvent onSwipe
        {
            get => m_OnSwipe;
            set => m_OnSwipe = value;
        }

        private float swipeLengthInPixelsSqr;
        private Vector2 currentSwipeDelta = Vector2.zero;

        protected override void Awake()
        {
            base.Awake();

            var dpi = Screen.dpi;
            if (dpi <= 0)
            {
                dpi = DEFAULT_DPI;
            }

            // The threshold is kept squared so it can be compared with sqrMagnitude without a
            // square root. For example, 200 dpi × 0.5 in = 100 px, which is stored as 10000. It is
            // computed only in Awake, so later changes to m_SwipeLength have no effect.
            swipeLengthInPixelsSqr = dpi * m_SwipeLength * (dpi * m_SwipeLength);
        }

        protected override void Start()
        {
            base.Start();
            InitializeTapOverride();
        }

        public void InitializeTapOverride()
        {
            if (m_TapOverride != null)
            {
                m_TapOverride.Init(this);
            }
        }
        
        public override void OnPointerClick(PointerEventData eventData)
        {
            // This relies on the click arriving while isSwipe is still true, before OnEndDrag
            // clears it.
            if (isSwipe) //this is so that the click event doesn't trigger after swipe
            {
                //we don't do anything 
            }
            else
            {
                if (m_TapOverride == null)
                {
                    base.OnPointerClick(eventData);
                }
                else
                {
                    // With an override present, the tap goes only to the override, and this
                    // button's own click handling is skipped.
                    m_TapOverride.OnPointerDownOverride(eventData);
                }
            }
        }

        public override void OnSubmit(BaseEventData eventData)
        {
            if (isSwipe) //this is so that the click event doesn't trigger after swipe
            {
                //we don't do anything 
            }
            else
            {
                base.OnSubmit(eventData);
            }
        }

        public void OnDrag(PointerEventData eventData)
        {
            currentSwipeDelta = currentSwipeDelta + eventData.delta;
            var currentSwipeDeltaSQR = currentSwipeDelta.sqrMagnitude;
            // This is re-evaluated on every drag event, so dragging back toward the start can
            // clear the flag again. For example, deltas (60,0) and (60,0) give 120 px, which is
            // 14400 > 10000, so the gesture is a swipe.
            isSwipe = swipeLengthInPixelsSqr < currentSwipeDeltaSQR;
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            if (isSwipe)
            {
                isSwipe = false;
                SwipeEventData swipeData = new SwipeEventData();
                swipeData.swipeDelta = currentSwipeDelta;
                m_OnSwipe.Invoke(swipeData);
                
                // NONE means no sound is configured for swipes.
                if (m_SwipeSoundTrigger != AudioTrigger.NONE)
                {
                    m_SwipeSoundTrigger.PlaySfx();
                }
            }

            // The delta is reset after every drag, swipe or not, so the next gesture starts from
            // zero.
            currentSwipeDelta = Vector2.zero;
        }
    }
}
