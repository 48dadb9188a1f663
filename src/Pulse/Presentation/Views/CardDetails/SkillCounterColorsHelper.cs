/*
 * Supplies the inspector colours for a filled or an empty skill counter section.
 */
using UnityEngine;

namespace BridaFen.Pulse.Presentation.Views.CardDetails
{
    public class SkillCounterColorsHelper : MonoBehaviour
    {
        [SerializeField, Header("Colors per Class")] private Color filled = default;
        [SerializeField] private Color empty = default;

        public Color GetColor(bool isFilled)
        {
            if (isFilled) return filled;
            return empty;
        }
    }
}
