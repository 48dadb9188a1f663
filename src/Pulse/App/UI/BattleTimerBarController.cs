/*
 * Timer bar that drives two sliders in step and colors both sets of images by remaining progress.
 * SetProgress lets the base class update, then switches to the warning color once progress falls
 * to or below progressLimit.
 */
using BridaFen.Pulse.App.UIControllers;
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.App.UI
{
    public class BattleTimerBarController : SliderController
    {
        [SerializeField]
        protected Slider slider2;
        [SerializeField]
        protected Image[] images2;

        /// <summary>
        /// Threshold as a fraction of the bar. Progress strictly above it uses normalColor; at or
        /// below it, progressLimitColor.
        /// </summary>
        [Range(0f, 1f)]
        [SerializeField]
        private float progressLimit;
        [SerializeField]
        private Color progressLimitColor;
        [SerializeField]
        private Color normalColor;

        public override Color Color
        {
            get
            {
                return base.Color;
            }
            set
            {
                base.Color = value;
                // Extends the base coloring to the second image set, skipping null entries.
                if (images2 != null)
                {
                    for (int i = 0; i < images2.Length; i++)
                    {
                        if (images2[i] != null)
                            images2[i].color = color;
                    }
                }
            }
        }

        public override float CurrentProgress
        {
            get
            {
                return base.CurrentProgress;
            }
            set
            {
                // Maps the fraction onto the slider range for both sliders. With the range of 0 to
                // 1 from Awake, progress 0.3 sets each slider to 0.3.
                currentProgress = value;
                float diff = maxValue - minValue;
                slider.value = minValue + (diff * currentProgress);
                slider2.value = minValue + (diff * currentProgress);
            }
        }

        public override void SetProgress(float percentage, string text = null)
        {
            base.SetProgress(percentage, text);

            // For example, with a limit of 0.25, progress 0.3 gives normalColor and 0.25 gives
            // progressLimitColor.
            Color = currentProgress > progressLimit ? normalColor : progressLimitColor;
        }

        /// <summary>
        /// Fixes the range to 0 to 1 so progress values map directly onto the slider values.
        /// </summary>
        private void Awake()
        {
            currentProgress = 0;
            minValue = 0;
            maxValue = 1;
        }
    }
}
