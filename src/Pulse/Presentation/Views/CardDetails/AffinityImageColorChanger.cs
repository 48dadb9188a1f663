/*
 * Tints an image with the color CardAffinityColorsHelper gives for an affinity, through the
 * inherited UpdateColor. Clear resets the tint to white.
 */
using BridaFen.Pulse.Domain.GamerModule.Constants;
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.Presentation.Views.CardDetails
{
    [RequireComponent(typeof(CardAffinityColorsHelper))]
    public class AffinityImageColorChanger : ImageColorChanger
    {
        [Header("Color reference")]
        [SerializeField]
        private CardAffinityColorsHelper colorHelper;

        public void UpdateView(CharacterConstants.Affinity affinity)
        {
            var color = colorHelper.GetColor(affinity);
            UpdateColor(color);
        }

        public void Clear()
        {
            var color = Color.white;
            UpdateColor(color);
        }
    }
}
