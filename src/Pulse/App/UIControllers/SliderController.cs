/*
 * Wraps a Slider with a progress fraction mapped onto a minimum and maximum, plus a label and a
 * tint shared by several images. Min and max are kept in this class and pushed to the slider when
 * set, and CurrentProgress uses the copies held here. SetProgress sets the fraction and the label
 * together.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.App.UIControllers
{
    public class SliderController : MonoBehaviour
    {
        [SerializeField]
        protected Slider slider;
        [SerializeField]
        protected Image[] images;
        [SerializeField]
        protected Text progressText;

        protected float currentProgress;

        /// <summary>
        /// Start at 0 and 1, which can differ from the slider's own serialized range until MinValue
        /// and MaxValue are set.
        /// </summary>
        protected float minValue;
        protected Color color;
        protected float maxValue = 1f;
        protected string textValue = string.Empty;

        public virtual float CurrentProgress
        {
            get
            {
                return currentProgress;
            }

            set
            {
                currentProgress = value;

                float difference = maxValue - minValue;

                // The fraction is scaled into the range: min 10, max 20 and progress 0.3 give 13.
                slider.value = minValue + (difference * currentProgress);
            }
        }

        public virtual float MinValue
        {
            get
            {
                return minValue;
            }
            set
            {
                minValue = value;

                slider.minValue = minValue;
            }
        }

        public virtual float MaxValue
        {
            get
            {
                return maxValue;
            }
            set
            {
                maxValue = value;

                slider.maxValue = maxValue;
            }
        }

        public virtual string Text
        {
            get
            {
                return textValue;
            }
            set
            {
                textValue = value;

                if (progressText != null)
                {
                    progressText.text = textValue;
                }
            }
        }

        public virtual Color Color
        {
            get
            {
                // Returns the last assigned colour, not one read from the images; default until
                // first set.
                return color;
            }
            set
            {
                color = value;

                if (images != null)
                {
                    for (int i = 0; i < images.Length; i++)
                    {
                        // Null entries are skipped.
                        if (images[i] != null)
                        {
                            images[i].color = color;
                        }
                    }
                }

                if (progressText != null)
                {
                    progressText.color = color;
                }
            }
        }

        public virtual void SetProgress(float percentage, string text = null)
        {
            this.CurrentProgress = percentage;
            // Passing no text sets Text to null, replacing any earlier label.
            this.Text = text;
        }
    }
}
