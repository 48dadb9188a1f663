/*
 * Shows a single class boost as a class icon plus an indicator line for how many stats are
 * boosted.
 */
using BridaFen.Pulse.Domain;
using BridaFen.Pulse.Presentation.Views.CardDetails;
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.Presentation.Views.ClassBoost
{
    public class SingleClassBoostView : MonoBehaviour
    {
        [SerializeField] public Image oneStatLine;
        [SerializeField] public Image twoStatsLine;

        [SerializeField] 
        public SpriteChanger classBoostIconSpriteChanger;

        public void UpdateView(int numberOfBoosts, string boostClassName)
        {
            ShowClassIcon(boostClassName);
            ShowLines(numberOfBoosts);
        }

        public void EnableView(bool enabled)
        {
            gameObject.SetActive(enabled);
        }

        private void ShowClassIcon(string boostClassName)
        {
            // Unlike the line images, this component is not null-checked, so it must be assigned.
            classBoostIconSpriteChanger.UpdateView(boostClassName);
        }

        /// <summary>
        /// A count of 1 shows only oneStatLine and 2 shows only twoStatsLine. Any other count, such
        /// as 0 or 3, hides both.
        /// </summary>
        private void ShowLines(int numberOfBoosts)
        {
            switch (numberOfBoosts)
            {
                case 1:
                    EnableLines(true, false);
                    break;
                case 2:
                    EnableLines(false, true);
                    break;
                default:
                    EnableLines(false, false);
                    break;
            }
        }

        private void EnableLines(bool firstLineEnabled, bool secondLineEnabled)
        {
            if (oneStatLine != null)
                oneStatLine.enabled = firstLineEnabled;
            if (twoStatsLine != null)
                twoStatsLine.enabled = secondLineEnabled;
        }
    }
}
