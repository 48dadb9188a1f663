/*
 * Fills a stat-increase panel for one vessel boost: the stat icons, the old and new values, and a
 * rounded percentage. Its fade is exposed through the canvas group's alpha.
 */
using BridaFen.Pulse.App.Controllers;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using UnityEngine;

namespace BridaFen.Pulse.Presentation.Views.CardDetails
{
    public class VesselStatsIncreaseView : MonoBehaviour
    {
        [SerializeField]
        private NumberTextController[] originalAttributeLabel = null;

        [SerializeField]
        private NumberTextController[] newAttributeLabel = null;

        [SerializeField]
        private NumberTextController percentageIncreaseLabel = null;

        [SerializeField]
        private AttributeIconController[] icons = null;

        [SerializeField]
        private CanvasGroup canvasGroup = null;

        /// <summary>
        /// Reads and writes the canvas group directly, so the group must be assigned before Alpha
        /// is used.
        /// </summary>
        public float Alpha { get => canvasGroup.alpha; set => canvasGroup.alpha = value; }

        public void Initialize(CharacterConstants.StatsType type, int originalValue, int newValue, float percentage)
        {
            // If any label array or the percentage label is unassigned, nothing is updated.
            if (icons == null
                || this.originalAttributeLabel == null
                || this.newAttributeLabel == null
                || this.percentageIncreaseLabel == null)
            {
                return;
            }

            foreach (var icon in icons)
            {
                icon.SetAttributeIconSprite((int)type);
            }

            foreach (var label in this.originalAttributeLabel)
            {
                // Every label in each array gets the same value, so duplicate copies of the panel
                // stay in step.
                label.LongValue = originalValue;
            }

            foreach (var label in this.newAttributeLabel)
            {
                label.LongValue = newValue;
            }

            // percentage is a fraction. For example 0.124 becomes 12.4, which rounds to 12.
            int percentageIncrease = Mathf.RoundToInt(percentage * 100f);
            this.percentageIncreaseLabel.Percent = percentageIncrease;
        }
    }
}
