/*
 * Maps a card affinity to a colour set in the inspector.
 */
using BridaFen.Pulse.Domain.GamerModule.Constants;
using UnityEngine;

namespace BridaFen.Pulse.Presentation.Views.CardDetails
{
    public class CardAffinityColorsHelper : MonoBehaviour
    {
        [Header("Colors per Class")]
        [SerializeField] private Color earth = default;
        [SerializeField] private Color fire = default;
        [SerializeField] private Color water = default;
        [SerializeField] private Color neutral = default;
        [SerializeField] private Color none = default;

        public Color GetColor(CharacterConstants.Affinity affinity)
        {
            switch (affinity)
            {
                case CharacterConstants.Affinity.Earth: return earth;
                case CharacterConstants.Affinity.Water: return water;
                case CharacterConstants.Affinity.Fire: return fire;
                case CharacterConstants.Affinity.Neutral: return neutral;
                // Any affinity outside Earth, Water, Fire and Neutral, including values added to
                // the enum later, falls back to the "none" colour.
                default: return none;
            }
        }
    }
}
