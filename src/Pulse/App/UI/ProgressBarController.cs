/*
 * Drives a filled Image and an optional percentage label from a progress fraction.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.App.UI
{

    public class ProgressBarController : MonoBehaviour
    {

        [SerializeField]
        protected Image progressBar;
        [SerializeField]
        protected Text progressText;

        protected float currentProgress;

        public float CurrentProgress
        {
            get { return currentProgress; }
        }

        public virtual Color Color
        {
            get { return progressBar.color; }
            set { progressBar.color = value; }
        }

        public virtual void SetProgress(float percentage, string text = null)
        {
            // The stored progress is clamped to 0..1, while the fill below receives the raw value.
            currentProgress = Mathf.Clamp01(percentage);

            if (progressBar != null)
            {
                progressBar.fillAmount = percentage;
            }
            if (progressText != null)
            {
                // Without text the label shows the clamped fraction as a rounded whole percent,
                // e.g. 0.456 gives "46%".
                progressText.text = text == null ? string.Format("{0:###}%", currentProgress * 100f) : text;
            }
        }

        public virtual void SetProgress(int currentProgress, int max, string text = null)
        {
            float cP = (float)currentProgress;
            float m = (float)max;

            // Divided as floats, so 3 of 4 gives 0.75.
            SetProgress(cP / m, text);
        }
    }
}
