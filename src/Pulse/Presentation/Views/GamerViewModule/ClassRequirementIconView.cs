/*
 * Shows a card-class requirement as a class icon and an affinity-colored pedestal. Each setter
 * skips an unassigned component, and Clear resets both to the None state.
 */
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Presentation.Views.CardDetails;
using UnityEngine;

namespace BridaFen.Pulse.Presentation.Views.GamerViewModule
{
    public class ClassRequirementIconView : MonoBehaviour
    {
        [Header("Color changers references")]
        [SerializeField]
        private AffinityImageColorChanger affinityPedestalColorChanger;

        [SerializeField]
        [Header("Sprite changers references")]
        private SpriteChanger classIconChanger;

        /// <summary>
        /// The enum name of CardClass.None, compared against class names in UpdateView.
        /// </summary>
        private string noneClassName = CharacterConstants.CardClass.None.ToString();

        public void UpdateView(CharacterConstants.Affinity affinity)
        {
            SetAffinityFrameColor(affinity);
        }

        public void UpdateView(string cardClassName)
        {
            SetClassIcon(cardClassName);
        }

        /// <summary>
        /// A class name equal to None forces the None pedestal color, whatever affinity is passed
        /// in.
        /// </summary>
        public void UpdateView(CharacterConstants.Affinity affinity, string cardClassName)
        {
            UpdateView(cardClassName);

            if (cardClassName == noneClassName)
            {
                affinity = CharacterConstants.Affinity.None;
            }

            SetAffinityFrameColor(affinity);
        }

        public void Clear()
        {
            SetAffinityFrameColor(CharacterConstants.Affinity.None);
            // Passes the literal "None", which equals noneClassName.
            SetClassIcon("None");
        }

        private void SetAffinityFrameColor(CharacterConstants.Affinity affinity)
        {
            if (affinityPedestalColorChanger)
            {
                affinityPedestalColorChanger.UpdateView(affinity);
            }
        }

        private void SetClassIcon(string cardClass)
        {
            if (classIconChanger != null)
            {
                classIconChanger.UpdateView(cardClass);
            }
        }
    }
}
