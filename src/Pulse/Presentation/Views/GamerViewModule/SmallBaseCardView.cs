/*
 * Small card that can flip from its back to its front when the portrait image finishes loading.
 * With the flip on, Awake puts the card on its back and subscribes to the portrait proxy's show
 * and clear events. Show plays a two-half DOTween rotation that swaps the faces at the midpoint;
 * clear kills the tween and turns the card back over. CancelFlipAnimation and OnDestroy remove the
 * subscriptions, so the proxy stops driving this view.
 */
using BridaFen.Pulse.Presentation.Views.CardDetails;
using DG.Tweening;
using UnityEngine;

namespace BridaFen.Pulse.Presentation.Views.GamerViewModule
{
    public class SmallBaseCardView : BaseCardView
    {
        [SerializeField, Header("FlipCard animation")] protected bool useFlipAnimation = false;
        [SerializeField] protected GameObject cardBack = default;
        [SerializeField] protected GameObject cardFront = default;
        [SerializeField] protected Transform cardTransform = default;
        [SerializeField] protected float flipTime = 0.4f;

        [SerializeField, Header("Small card references")]
        private SpriteChanger frameChanger = default;
        /// <summary>
        /// flipSetted turns true after CancelFlipAnimation. From then on, a repeat cancel, or an
        /// Awake that runs afterwards, skips the flip setup and shows the front.
        /// </summary>
        private float halfFlipTime = default;
        private Sequence flipTween = default;
        private bool flipSetted = false;

        /// <summary>
        /// Each half adds 90 degrees on local Y. A card cleared to 180 turns to 270, where the
        /// faces swap, and then on to 360, which faces front.
        /// </summary>
        private static readonly Vector3 FLIP_VECTOR = new Vector3(0f, 90f, 0f);
        private static readonly Quaternion FLIP_QUATERNION = Quaternion.Euler(new Vector3(0f, 180f, 0f));
        private static readonly Quaternion NORMAL_QUATERNION = Quaternion.Euler(new Vector3(0f, 0f, 0f));

        /// <summary>
        /// This shows the front at once, with no rotation, and stops any later portrait event from
        /// flipping the card.
        /// </summary>
        public void CancelFlipAnimation()
        {
            if (useFlipAnimation && !flipSetted)
            {
                portraitImageProxy.OnShow -= OnProxyShow;
                portraitImageProxy.OnClear -= OnProxyClear;

                if (flipTween != null && flipTween.IsPlaying())
                {
                    flipTween.Kill();
                }

                cardTransform.localRotation = NORMAL_QUATERNION;
                cardFront.SetActive(true);
                cardBack.SetActive(false);
            }
            flipSetted = true;
        }

        /// <summary>
        /// The subscriptions are removed here so the proxy cannot call into a destroyed view.
        /// </summary>
        private void OnDestroy()
        {
            portraitImageProxy.OnShow -= OnProxyShow;
            portraitImageProxy.OnClear -= OnProxyClear;

            if (flipTween != null && flipTween.IsPlaying())
            {
                flipTween.Kill();
            }
        }

        private void Awake()
        {
            if (useFlipAnimation && !flipSetted)
            {
                halfFlipTime = flipTime * 0.5f;
                // The serialized transform is overwritten with this object's own transform, which
                // is what rotates.
                cardTransform = transform;
                // The card is put on its back before the subscriptions start, so it stays hidden
                // until the first show event.
                OnProxyClear();
                portraitImageProxy.OnShow += OnProxyShow;
                portraitImageProxy.OnClear += OnProxyClear;
            }
            else
            {
                cardBack.SetActive(false);
                cardFront.SetActive(true);
            }
        }

        private void OnProxyShow()
        {
            flipTween = DOTween.Sequence();
            // The tween runs independent of Time.timeScale, so the flip still plays while the game
            // is paused or slowed.
            flipTween.SetUpdate(true);
            // rotate to half way point
            flipTween.Append(cardTransform.DORotate(FLIP_VECTOR, halfFlipTime, RotateMode.LocalAxisAdd));

            // at half way point, rotate to the other side
            flipTween.AppendCallback(() =>
            {
                cardBack.SetActive(false);
                cardFront.SetActive(true);
            });

            // first frame of a new rotation is on the other side
            flipTween.Append(cardTransform.DORotate(FLIP_VECTOR, halfFlipTime, RotateMode.LocalAxisAdd));

            flipTween.Play();
        }

        /// <summary>
        /// Any flip in progress is stopped first, so it cannot finish and undo the reset. Each
        /// reference is null-checked because the proxy may fire during teardown.
        /// </summary>
        private void OnProxyClear()
        {
            if (flipTween != null && flipTween.IsPlaying())
            {
                flipTween.Kill();
            }
            if (cardTransform != null)
            {
                cardTransform.localRotation = FLIP_QUATERNION;
            }
            if (cardFront != null)
            {
                cardFront.SetActive(false);
            }
            if (cardBack != null)
            {
                cardBack.SetActive(true);
            }
        }
    }
}
