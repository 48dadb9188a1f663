/*
 * Loops the alpha of a UI Graphic, a SpriteRenderer, or both, between minAlpha and maxAlpha while
 * the component is enabled. Each half of the loop fades to one end over half of loopDuration and
 * waits that long before turning back. Disabling stops all coroutines, and re-enabling starts the
 * loop from the current alpha. With fromZeroWhenEnabled set, each enable first snaps to zero and
 * fades up to maxAlpha.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.App.UIControllers
{
    public class PingPongAlpha : MonoBehaviour
    {
        #region Inspector Variables
        [Range(0f, 1f)]
        public float minAlpha;
        [Range(0f, 1f)]
        public float maxAlpha = 1f;
        public float loopDuration = 1f;
        public bool fromZeroWhenEnabled;
        #endregion

        #region Serialized Private Variables
        [SerializeField]
        private Graphic targetGraphic = null;
        [SerializeField]
        private SpriteRenderer targetSpriteGraphic = null;
        #endregion

        #region Prvate Variables
        private float halfLoopDuration = 0f;
        #endregion

        #region Unity Methods
        private void Awake()
        {
            // Computed once, so changing loopDuration after Awake has no effect; for example, a
            // loopDuration of 1 gives fades of 0.5 seconds each.
            this.halfLoopDuration = loopDuration * 0.5f;

            // Unity objects that are missing or destroyed compare as false, so with neither target
            // assigned the component disables itself.
            if (targetGraphic == false && targetSpriteGraphic == false)
                enabled = false;
        }

        private void OnEnable()
        {
            StartCoroutine(CrossFadeAlphaLoop());
        }

        private void OnDisable()
        {
            StopAllCoroutines();
        }
        #endregion

        private void SetAlphaToZero()
        {
            Color color = Color.white;

            if (this.targetGraphic != false)
            {
                // The Graphic's alpha is set on its CanvasRenderer, the same value CrossFadeAlpha
                // animates, and its colour is left untouched.
                this.targetGraphic.canvasRenderer.SetAlpha(0f);
            }

            if (this.targetSpriteGraphic != false)
            {
                color = this.targetSpriteGraphic.color;
                color.a = 0f;
                this.targetSpriteGraphic.color = color;
            }
        }

        private IEnumerator CrossFadeAlphaLoop()
        {
            if (fromZeroWhenEnabled)
            {
                this.SetAlphaToZero();
                yield return this.StartCoroutine(CrossFadeAlphaCoroutine(maxAlpha, halfLoopDuration));
            }

            while (true)
            {
                yield return this.StartCoroutine(CrossFadeAlphaCoroutine(minAlpha, halfLoopDuration));
                yield return this.StartCoroutine(CrossFadeAlphaCoroutine(maxAlpha, halfLoopDuration));
            }
        }

        /// <summary>
        /// The Graphic uses its built-in cross-fade and the sprite uses its own coroutine, so both
        /// fade at the same time. This coroutine then waits the full duration, which lets
        /// CrossFadeAlphaLoop run the halves one after another.
        /// </summary>
        private IEnumerator CrossFadeAlphaCoroutine(float toAlpha, float duration)
        {
            if (this.targetGraphic != false)
            {
                targetGraphic.CrossFadeAlpha(toAlpha, duration, false);
            }

            if (this.targetSpriteGraphic != false)
            {
                StartCoroutine(CrossFadeAlphaSpriteRenderer(targetSpriteGraphic, toAlpha, duration));
            }

            yield return new WaitForSeconds(duration);
        }

        /// <summary>
        /// Lerps alpha linearly by elapsed time, one step per frame. For example, fading from 1 to
        /// 0 over 0.5 seconds shows about 0.5 at 0.25 seconds. The assignment after the loop sets
        /// the exact target, because the loop exits before reaching it; a zero duration jumps
        /// straight to the target.
        /// </summary>
        private IEnumerator CrossFadeAlphaSpriteRenderer(SpriteRenderer spriteRenderer, float toAlpha, float duration)
        {
            var initialColor = spriteRenderer.color;
            if (duration == 0f)
            {
                initialColor.a = toAlpha;
                this.targetSpriteGraphic.color = initialColor;
                yield break;
            }

            var currentColor = initialColor;
            float fromAlpha = initialColor.a;

            float currentTime = 0f;

            while (currentTime < duration)
            {
                currentColor.a = Mathf.Lerp(fromAlpha, toAlpha, currentTime / duration);
                this.targetSpriteGraphic.color = currentColor;

                currentTime += Time.deltaTime;
                yield return new WaitForEndOfFrame();
            }

            currentColor.a = toAlpha;
            this.targetSpriteGraphic.color = currentColor;
        }
    }
}
