using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;
using BridaFen.Pulse.App.Controllers.Deck;

namespace BridaFen.Pulse.App.Controllers.Card
{
    /// <summary>
    /// Class that handles the drag/input controls for the cards. The current controls are to hold down for long enough to express intent such that the card wasn't just tapped.
    /// If you hold down on a card for the time specified (right now 0.25s or a quarter second), it changes the controls such that you can drag the pieces into the panel that will bring you to the card decks.
    /// </summary>
    public class CardDraggableController : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IBeginDragHandler, IDragHandler, IEndDragHandler
    {


        public RectTransform graphics;

        [NonSerialized]
        public RectTransform parent;

        [NonSerialized]
        public CardSlot slot;

        private Vector3 originalGraphicsScale = Vector3.one, originalLocalScale = Vector3.one;
        public RectTransform rectTransform { get; private set; }

        private ScrollRect parentScroll;

        /// <summary>
        /// Called when user begins a drag
        /// </summary>
        private Action onBeginDrag;
        /// <summary>
        /// Called when user ends a drag
        /// </summary>
        private Action<GameObject> onEndDrag;
        /// <summary>
        /// Called throughout user's drag
        /// </summary>
        private Action onDrag;


        /// <summary>
        /// Called when user presses down for a certain amount of time
        /// </summary>
        private Action<GameObject> onLongTap;


        /// <summary>
        /// Called when user simply taps the card
        /// </summary>
        private Action<GameObject> onShortTap;

        /// <summary>
        /// Called when user presses down on card
        /// </summary>
        private Action<GameObject> onPointerDown;

        /// <summary>
        /// The running CheckLongTap instance is kept so that OnPointerUp stops this press's timer
        /// and no other coroutine on the card.
        /// </summary>
        private IEnumerator coroutine;
        /// <summary>
        /// Seconds held since the last pointer down. Each CheckLongTap resets it, and both the
        /// coroutine and OnPointerUp compare it against the same 0.25 s threshold.
        /// </summary>
        private float timeTapping;
        /// <summary>
        /// receivingDrag turns true once a hold reaches 0.25 s. Until then, drag events go to the
        /// parent ScrollRect. dragStarted ends the hold timer, so a drag that starts before 0.25 s
        /// scrolls the list instead of picking up the card.
        /// </summary>
        private bool receivingDrag, dragStarted;
        /// <summary>
        /// Drop areas the card overlaps, in the order they were entered. GetNextParent uses the
        /// first one.
        /// </summary>
        private List<RectTransform> targets;
        /// <summary>
        /// Establishes the controls and stores the callbacks.
        /// </summary>
        public void Initialize(ScrollRect parentScroll, Action onBeginDrag = null, Action<GameObject> onEndDrag = null, Action onDrag = null, Action<GameObject> onLongTap = null, Action<GameObject> onShortTap = null, Action<GameObject> onPointerDown = null)
        {

            // A fresh list each time, so targets from an earlier Initialize are dropped.
            targets = new List<RectTransform>();
            rectTransform = transform as RectTransform;
            parent = rectTransform.parent as RectTransform;
            // Scales are captured once here. ScaleCard multiplies the stored value, so repeated
            // calls don't compound: an original 0.8 with ScaleCard(2) gives 1.6 every time.
            originalGraphicsScale = graphics.transform.localScale;
            originalLocalScale = transform.localScale;
            this.onEndDrag = onEndDrag;
            this.onBeginDrag = onBeginDrag;
            this.onDrag = onDrag;
            this.onLongTap = onLongTap;
            this.onShortTap = onShortTap;
            this.onPointerDown = onPointerDown;
            this.parentScroll = parentScroll;
        }
        /// <summary>
        /// Updates the callbacks.
        /// For times when cards are initialized with one state, but then the same card is brought to a different scene.
        /// </summary>
        public void UpdateCallbacks(Action onBeginDrag = null, Action<GameObject> onEndDrag = null, Action onDrag = null, Action<GameObject> onLongTap = null, Action<GameObject> onShortTap = null, Action<GameObject> onPointerDown = null)
        {
            // All six callbacks are replaced. Any argument left out becomes null and turns that
            // callback off. The scroll rect and targets are kept.
            this.onEndDrag = onEndDrag;
            this.onBeginDrag = onBeginDrag;
            this.onDrag = onDrag;
            this.onLongTap = onLongTap;
            this.onShortTap = onShortTap;
            this.onPointerDown = onPointerDown;
        }

        //Called when the drag begins
        /// <summary>
        /// If user is still just tapping, passes off the drag control to the scroll rect.
        /// If the long tap is triggered, handles that specifically.
        /// </summary>
        public void OnBeginDrag(PointerEventData eventData)
        {
            // Set before the check so the CheckLongTap loop exits on its next frame and this press
            // can no longer become a long tap.
            dragStarted = true;
            if (!receivingDrag)
            {
                if (parentScroll != null)
                {
                    // The card receives the drag events, so they are forwarded by hand to let the
                    // enclosing ScrollRect keep scrolling.
                    parentScroll.OnBeginDrag(eventData);
                }
                return;
            }
            if (onBeginDrag != null)
            {
                onBeginDrag();
            }
        }

        //Called when the drag finishes
        /// <summary>
        /// If user wasn't trying to receive a drag, pass callback to scroll rect.
        /// </summary>
        public void OnEndDrag(PointerEventData eventData)
        {
            if (!receivingDrag)
            {
                if (parentScroll != null)
                {
                    parentScroll.OnEndDrag(eventData);
                }
                return;
            }
        }

        //Called when the user is in the drag of the event (for example moving your mouse around holding down click)
        /// <summary>
        /// Pass drag controls off to scroll rect if user isn't receiving a drag.
        /// </summary>
        public void OnDrag(PointerEventData eventData)
        {

            if (!receivingDrag)
            {
                if (parentScroll != null)
                {
                    parentScroll.OnDrag(eventData);
                }
                return;
            }

            if (onDrag != null)
            {
                onDrag();
            }
        }

        //Called when the initial tap is made.
        /// <summary>
        /// Immediately starts the coroutine to determine a long tap from a short tap.
        /// </summary>
        public void OnPointerDown(PointerEventData eventData)
        {
            // Each press starts a new timer. timeTapping is reset inside the coroutine, not here.
            receivingDrag = false;
            coroutine = CheckLongTap();
            StartCoroutine(coroutine);
            if (onPointerDown != null)
            {
                onPointerDown(gameObject);
            }
        }

        //Called when the tap finishes.
        /// <summary>
        /// Determines whether it was a long tap or a short one, and calls the appropriate callback.
        /// </summary>
        public void OnPointerUp(PointerEventData eventData)
        {
            StopCoroutine(coroutine);
            // A short tap needs a release before 0.25 s with no drag. Every other release,
            // including a drag that only scrolled the list, is reported through onEndDrag.
            if (timeTapping < 0.25f && !dragStarted)
            {
                if (onShortTap != null)
                {
                    onShortTap(gameObject);
                }
            }
            else
            {
                if (onEndDrag != null)
                {
                    onEndDrag(gameObject);
                }
            }

            // Cleared so the next press's timer loop can run.
            dragStarted = false;
        }

        /// <summary>
        /// Coroutine to count the time from the initial tap. If it is a long tap, does not continue the coroutine.
        /// </summary>
        IEnumerator CheckLongTap()
        {
            timeTapping = 0;
            // If a drag starts first, the loop ends without a long tap, and timeTapping keeps the
            // time held up to that frame.
            while (!dragStarted)
            {
                // Time.deltaTime follows Time.timeScale, so the threshold is measured in scaled
                // time.
                timeTapping += Time.deltaTime;
                if (timeTapping >= 0.25f)
                {
                    receivingDrag = true;
                    if (onLongTap != null)
                    {
                        onLongTap(gameObject);
                    }
                    yield break;
                }
                yield return new WaitForEndOfFrame();
            }
        }

        /// <summary>
        /// Sets the alpha of all the image components to of the card
        /// </summary>
        public void SetAlpha(float alpha)
        {
            var imagesUI = gameObject.GetComponentsInChildren<Image>().ToList();
            foreach (Image i in imagesUI)
            {
                // Zero duration, so the alpha is set with no visible fade. Only active child Image
                // and RawImage components are included.
                i.DOFade(alpha, 0f);
            }
            var imagesRaw = gameObject.GetComponentsInChildren<RawImage>().ToList();
            foreach (RawImage i in imagesRaw)
            {
                i.DOFade(alpha, 0f);
            }
        }

        /// <summary>
        /// Tweens the graphics card object scale by a certain ratio
        /// </summary>
        public void ScaleCard(float scale, float duration)
        {
            // Relative to the scale captured at Initialize: 1.0 with scale 2 gives 2.0.
            Vector3 newScale = originalGraphicsScale * scale;
            graphics.DOScale(newScale, duration);
        }
        /// <summary>
        /// Returns the graphics card object back to it's original scale
        /// </summary>
        public void ResetCardScale(float duration)
        {
            graphics.DOScale(originalGraphicsScale, duration);
            // Restores both the graphics and the root. The root target can be changed through
            // SetNewOriginalScale.
            transform.DOScale(originalLocalScale, duration);
        }

        public void SetNewOriginalScale(Vector3 newOriginalScale)
        {
            // Changes only the root scale that ResetCardScale returns to. The graphics scale is
            // untouched.
            originalLocalScale = newOriginalScale;
        }

        /// <summary>
        /// Manages locations the card can drop to
        /// </summary>
	public void AddTarget(RectTransform target)
        {
            // Guards against repeated trigger enters, so each area appears once.
            if (!targets.Contains(target))
            {
                targets.Add(target);
            }
        }
        /// <summary>
        /// Manages duplicate targets
        /// </summary>
        public void RemoveTarget(RectTransform target)
        {
            if (targets.Contains(target))
            {
                targets.Remove(target);
            }
        }
        /// <summary>
        /// Eggregious mitigation if some clearance issues arise
        /// </summary>
        public void ResetTargets()
        {
            targets.Clear();
        }
        /// <summary>
        /// mandatory function to get target area
        /// </summary>
        public RectTransform GetNextParent()
        {
            if (targets.Count == 0)
            {
                // With no drop area under the card, it goes back to its stored parent.
                return parent;
            }
            else
            {
                // When areas overlap, the one entered first wins.
                return targets[0];
            }
        }

        /// <summary>
        /// self-explanatory
        /// </summary>
        public bool ReceivingDrag()
        {
            return receivingDrag;
        }
    }
}
