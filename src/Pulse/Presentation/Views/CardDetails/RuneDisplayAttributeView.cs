/*
 * Shows a rune's single stat change as an icon, a signed two-digit label and boost arrows. The
 * colours come from the inherited attribute controller.
 */
using BridaFen.Pulse.Domain.GamerModule.Constants;
using UnityEngine;

namespace BridaFen.Pulse.Presentation.Views.CardDetails
{
    public class RuneDisplayAttributeView : CardAttributeController
    {
        public override void Init(CharacterConstants.StatsType stat, int baseAttribute, int boostedAttribute, bool hasEssence = false, bool hasVessel = false, int? overrideValue = null, bool classboostedStat = false)
        {
            // Only baseAttribute is used here. For example, +3 gives BOOSTED with normal colours,
            // -2 gives DEBUFF with debuff colours, and 0 keeps BASE but still uses the debuff
            // colours.
            AttributeState attributeState = AttributeState.BASE;
            Color iconColorToUse = (baseAttribute <= 0) ? debuffIconColor : iconColor;
            Color textColorToUse = (baseAttribute <= 0) ? debuffTextColor : textColor;

            if (baseAttribute > 0)
            {
                attributeState = AttributeState.BOOSTED;
            }
            else if (baseAttribute < 0)
            {
                attributeState = AttributeState.DEBUFF;
            }

            if (attributeIcon != null)
            {
                attributeIcon.SetAttributeIconSprite((int)stat);
                attributeIcon.SetColor(iconColorToUse);
            }

            if (baseAttributeLabel != null)
            {
                // A two-section format, where zero uses the first section. So 5 shows "+05", -3
                // shows "-03" and 0 shows "+00".
                baseAttributeLabel.Value = baseAttribute.ToString("+00;-00");
                baseAttributeLabel.TextColor = textColorToUse;
            }

            if (attributeBoostArrowsView != null)
            {
                // Each widget is optional, and any that is unassigned is skipped.
                attributeBoostArrowsView.Init(attributeState);
            }
        }
    }
}
