/*
 * Passes an affinity name to an optional sprite changer, and Clear sends the literal "None"
 * through the same path. A missing changer makes both calls do nothing.
 */
using UnityEngine;
using BridaFen.Pulse.Presentation.Views.CardDetails;

namespace BridaFen.Pulse.Presentation.Views.GamerViewModule
{
    public class AffinityRequirementIconView : MonoBehaviour
    {
        [Header("Sprite changers references")]
        [SerializeField] private SpriteChanger affinityIconChanger;

        public void UpdateView(string cardAffinityName)
        {
            SetAffinityIcon(cardAffinityName);
        }

        public void Clear()
        {
            SetAffinityIcon("None");
        }

        private void SetAffinityIcon(string cardAffinity)
        {
            if (affinityIconChanger != null)
            {
                affinityIconChanger.UpdateView(cardAffinity);
            }
        }
    }
}
