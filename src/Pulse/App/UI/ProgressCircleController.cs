/*
 * Adds to the progress bar an indicator that moves around a circle, one full turn from 0 to 1.
 */
using UnityEngine;

namespace BridaFen.Pulse.App.UI
{
    public class ProgressCircleController : ProgressBarController
    {
        [SerializeField]
        Transform chancesCircleIndicator;

        float circleRad;
        bool radReady;

        void SetRad()
        {
            // The radius is taken from the indicator's starting local y on the first SetProgress,
            // so the indicator should start straight above the centre.
            circleRad = chancesCircleIndicator.localPosition.y;
            radReady = true;
        }

        public override void SetProgress(float percentage, string text = null)
        {
            if (!radReady)
            {
                SetRad();
            }
            // Text is not forwarded, so the label shows the default percentage.
            base.SetProgress(percentage);

            if (chancesCircleIndicator != null)
            {
                Vector3 position = chancesCircleIndicator.localPosition;
                float attime = 2 * Mathf.PI * percentage;
                // Sine for x and cosine for y start at the top and turn clockwise: 0.25 puts it at
                // (radius, 0).
                position.x = circleRad * Mathf.Sin(attime);
                position.y = circleRad * Mathf.Cos(attime);
                chancesCircleIndicator.localPosition = position;
            }
        }    
    }
}
