/*
 * Shows one activated essence: the stat bonus as a whole percent, the stat's icon, and the essence
 * cell in its sacrificed state.
 */
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.Models;
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.App.Controllers.GamerControllers
{
    public class EssenceActivatedController : MonoBehaviour
    {
        [SerializeField]
        private EssenceCellController essenceController;

        [SerializeField]
        private AttributeIconController icon;

        [SerializeField]
        private Text numberLabel;

        public void Init(double essenceValue, CharacterConstants.StatsType stat, ISouls essenceModel)
        {
            // The fraction becomes a percent and is truncated when shown. For example, 0.125
            // becomes 12.5 and displays as "+12 %".
            essenceValue *= 100;

            if (numberLabel != null)
            {
                numberLabel.text = string.Format("+{0} %", (int) essenceValue);
            }

            if (icon != null)
            {
                icon.SetAttributeIconSprite((int) stat);
            }

            // The label and icon are optional, but essenceController has no null check and must be
            // assigned.
            essenceController.InitWithModel(essenceModel);
            essenceController.SetSacrified();
        }
    }
}
