/*
 * Shows a card's level as a current/max ratio plus a progress bar; Init sets both, and each setter
 * skips its controller when that controller is not assigned.
 */
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.UI;
using UnityEngine;

namespace BridaFen.Pulse.Presentation.Views.CardDetails
{
    public class CardLevelView : MonoBehaviour
    {
        [SerializeField]
        private RatioController ratioController;

        [SerializeField]
        private ProgressBarController progressBarController;

        /// <summary>
        /// Returns 0 when the ratio controller is not assigned, and otherwise the progress bar's
        /// current value.
        /// </summary>
        public float CurrentProgress
        {
            get
            {
                if ((bool)ratioController)
                {
                    return progressBarController.CurrentProgress;
                }
                return 0f;
            }
        }

        public void Init(int currentLevel, int maxLevel, float percentage)
        {
            SetRatio(currentLevel, maxLevel);
            SetProgress(percentage);
        }

        public void SetRatio(int currentValue, int maxValue)
        {
            if ((bool)ratioController)
            {
                ratioController.Value = currentValue;
                // The max is raised to the current value so the ratio never reads above its max,
                // e.g. level 12 with max 10 displays 12 over 12.
                if (currentValue > maxValue)
                {
                    maxValue = currentValue;
                }
                ratioController.Max = maxValue;
            }
        }

        public void SetProgress(float percentage)
        {
            if ((bool)progressBarController)
            {
                progressBarController.SetProgress(percentage);
            }
        }
    }
}
