/*
 * Progress bar whose fill color blends from progressColorA to progressColorB as progress grows.
 * The color is recomputed on every SetProgress.
 */
using UnityEngine;

namespace BridaFen.Pulse.App.UI
{
    public class DynamicColorBarController : ProgressBarController
    {
        [SerializeField] private Color32 progressColorA;
        [SerializeField] private Color32 progressColorB;

        public override void SetProgress(float percentage, string text = null)
        {
            base.SetProgress(percentage, text);
            UpdateColor(percentage);
        }

        private void UpdateColor(float value)
        {
            // Color.Lerp clamps its factor to 0..1, so percentage is read as a fraction. For
            // example, 0.25 gives a quarter of the way to colorB, and any value of 1 or more gives
            // colorB.
            progressBar.color = Color.Lerp(progressColorA, progressColorB, value);
        }
    }
}
