/*
 * Shows one vessel's boost percentage and lights the feedback object that matches its state.
 * vesselStat is public so that callers can tell which stat this vessel boosts.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.Presentation.Views.CardDetails
{
    public class VesselView : MonoBehaviour
    {
        [SerializeField]
        private List<GameObject> selectedFeedback = null;

        [SerializeField]
        private Text boostValue = null;

        [SerializeField]
        private VesselState vesselState = default;

        public Domain.GamerModule.Constants.CharacterConstants.StatsType vesselStat = default;

        public void Initialize(float essenceValue, VesselState essence)
        {
            SetState(essence);
            // The fraction becomes a percentage, and the int cast below cuts off the decimals. For
            // example 0.5 shows "+50 %", and 12.9 would show as 12.
            essenceValue *= 100;
            if (boostValue != null)
            {
                boostValue.text = string.Format("+{0} %", (int) essenceValue);
            }
        }

        public void SetState(VesselState essence)
        {
            for (int i = 0; i < selectedFeedback.Count; i++)
            {
                GameObject currentFeedback = selectedFeedback[i];
                // The state's integer value picks the one feedback object to switch on, and all
                // others are switched off. A value at or beyond the list length leaves every
                // object off.
                currentFeedback.SetActive((int) essence == i);
            };
        }
    }
}
