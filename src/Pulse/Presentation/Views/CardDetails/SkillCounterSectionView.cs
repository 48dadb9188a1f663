/*
 * One arc section of the skill counter ring. It sets the fill amount on its images, tweens their
 * colour between filled and empty, and rotates itself around Z into position on the ring.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.Presentation.Views.CardDetails
{
    [RequireComponent(typeof(SkillCounterColorsHelper))]
    public class SkillCounterSectionView : ImageColorChanger
    {
        [SerializeField, Header("Color reference")] private SkillCounterColorsHelper colorHelper = default;

        /// <summary>
        /// Cached from the previous call, so fill and colour are only changed when they differ.
        /// isFilled starts false, so a first call with filled false leaves the prefab's own colour
        /// in place.
        /// </summary>
        private float currentFillValue = default;
        private bool isFilled = default;

        public void UpdateView(float fillValue, bool filled, float rotation, float colorFillAnimationDuration)
        {
            Vector3 rotationVector = GetTransform().eulerAngles;
            if (currentFillValue != fillValue)
            {
                FillImages(fillValue);
                currentFillValue = fillValue;
            }
            if (isFilled != filled)
            {
                Color color = colorHelper.GetColor(filled);
                // The colour is tweened over the given duration and is not set at once.
                UpdateColor(color, colorFillAnimationDuration);
                isFilled = filled;
            }
            // Only Z is replaced, so any X or Y tilt set on the prefab is kept.
            GetTransform().eulerAngles = new Vector3(rotationVector.x, rotationVector.y, rotation);
        }

        private void FillImages(float fillValue)
        {
            int size = images.Length;
            for (int i = 0; i < size; i++)
            {
                images[i].fillAmount = fillValue;
            }
        }
    }
}
