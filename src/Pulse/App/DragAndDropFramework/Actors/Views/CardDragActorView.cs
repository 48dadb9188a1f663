/*
 * Animates a card's graphics during a drag. ScaleCard tweens the graphics to targetScale times the
 * scale captured by Initialize and lowers alpha. ResetCardScale tweens back to that scale and
 * restores alpha.
 */
using UnityEngine;
using BridaFen.Pulse.App.UIControllers;
using DG.Tweening;

namespace BridaFen.Pulse.App.DragAndDropFramework.Actors.Views
{
    public class CardDragActorView : MonoBehaviour
    {
        [SerializeField]
        private RectTransform graphics;

        [SerializeField]
        private float targetScale = 2.0f;

        [SerializeField]
        private float scaleUpAnimationDuration = 0.1f;

        /// <summary>
        /// Defaults to zero, so the shrink back has no animation time unless it is set in the
        /// inspector.
        /// </summary>
        [SerializeField]
        private float scaleDownAnimationDuration;

        [SerializeField]
        private float transparencyValue = 0.4f;

        [SerializeField]
        private MultiAlphaColorChanger alphaController;

        /// <summary>
        /// Stays at one until Initialize reads the real local scale.
        /// </summary>
        private Vector3 originalGraphicsScale = Vector3.one;

        public void Initialize()
        {
            originalGraphicsScale = graphics.transform.localScale;
        }

        public void ScaleCard()
        {
            // Example: original (1,1,1) times 2.0 gives (2,2,2).
            var newGraphicsScale = originalGraphicsScale * targetScale;
            graphics.DOScale(newGraphicsScale,scaleUpAnimationDuration);
            alphaController.SetAlpha(transparencyValue);
        }

        public void ResetCardScale()
        {
            graphics.DOScale(originalGraphicsScale,scaleDownAnimationDuration);
            alphaController.ResetAlpha();
        }
    }
}
