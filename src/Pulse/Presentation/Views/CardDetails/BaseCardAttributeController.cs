/*
 * Displays one card stat as a base value and a boosted value, comparing the two to tint an icon
 * and the boosted label and to toggle the boost arrows. Init sets both values and every visual.
 * AddBoostedStat and AddBaseStat then change the stored values step by step and refresh the
 * display, and AddBaseStat also raises the boosted value by the same amount through
 * AddBoostedStat. Reset clears the labels and restores the base colors. Subclasses decide how the
 * icon is chosen and tinted, and CardAttributeController does this through an
 * AttributeIconController.
 */
using BridaFen.Pulse.App.Controllers;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Presentation.Views.GamerViewModule;
using UnityEngine;

namespace BridaFen.Pulse.Presentation.Views.CardDetails
{
    public abstract class BaseCardAttributeController : MonoBehaviour
    {
        [SerializeField] protected ColoredTextController baseAttributeLabel;
        [SerializeField] protected ColoredTextController boostedAttributeLabel;

        [SerializeField] protected Color iconColor;
        [SerializeField] protected Color textColor;
        [SerializeField] protected Color classBoostTextColor;

        [SerializeField] protected Color debuffIconColor;
        [SerializeField] protected Color debuffTextColor;

        [SerializeField] protected Color baseIconColor = Color.white;
        [SerializeField] protected Color baseTextColor = Color.white;

        /// <summary>
        /// When set, Init raises a negative boosted value to 0 before storing and showing it.
        /// AddBoostedStat does not apply this clamp again.
        /// </summary>
        [SerializeField] protected bool clampToZero;
        /// <summary>
        /// Makes Init give the boosted label its state color even without essence. Otherwise that
        /// label stays at baseTextColor.
        /// </summary>
        [SerializeField] protected bool buffLabel;

        [SerializeField] protected AttributeBoostArrowsView attributeBoostArrowsView;

        /// <summary>
        /// Stored by Init and changed by the Add methods, which compare the two to decide colors
        /// and arrow state.
        /// </summary>
        private int baseAttribute;
        private int boostedAttribute;

        /// <summary>
        /// boostsValue sets classBoostTextColor as the starting text color and keeps it when the
        /// value is boosted, but a debuff still replaces it. enemyCharacterStat, when given,
        /// replaces the number shown in the boosted label but not the stored value or the state
        /// check.
        /// </summary>
        public virtual void Init(CharacterConstants.StatsType stat, int baseAttribute, int boostedAttribute,
            bool hasEssence = false, bool hasVessel = false,
            int? enemyCharacterStat = null, bool boostsValue = false)
        {
            this.baseAttribute = baseAttribute;
            this.boostedAttribute = clampToZero ? Mathf.Clamp(boostedAttribute, 0, int.MaxValue) : boostedAttribute;

            Color valueTextColor = baseTextColor;
            AttributeState attributeState = AttributeState.BASE;
            if (boostsValue)
            {
                valueTextColor = classBoostTextColor;
            }

            // State comes from the stored, possibly clamped values. For example, base 10 and
            // boosted -3 with clampToZero stores 0, which gives DEBUFF.
            if (this.baseAttribute < this.boostedAttribute)
            {
                if (!boostsValue)
                {
                    valueTextColor = textColor;
                }

                attributeState = AttributeState.BOOSTED;
            }
            else if (this.baseAttribute > this.boostedAttribute)
            {
                valueTextColor = debuffTextColor;
                attributeState = AttributeState.DEBUFF;
            }

            if (attributeBoostArrowsView)
            {
                attributeBoostArrowsView.Init(attributeState);
            }

            SetupStatIcon(stat, hasVessel);

            // The icon tint compares the parameters rather than the stored fields, so under
            // clamping the unclamped boosted value decides the tint.
            Color statIconColor = baseIconColor;
            if (baseAttribute < boostedAttribute)
            {
                statIconColor = iconColor;
            }
            else if (baseAttribute > boostedAttribute)
            {
                statIconColor = debuffIconColor;
            }

            SetStatIconColor(statIconColor);

            if (baseAttributeLabel != null)
            {
                baseAttributeLabel.Value = this.baseAttribute.ToString();
            }

            if (boostedAttributeLabel != null)
            {
                string valueToShow = string.Empty;
                if (enemyCharacterStat.HasValue)
                {
                    valueToShow = enemyCharacterStat.ToString();
                }
                else
                {
                    valueToShow = this.boostedAttribute.ToString();
                }

                boostedAttributeLabel.Value = valueToShow;

                // Without essence or buffLabel, the label keeps baseTextColor whatever state color
                // was computed.
                if (hasEssence || buffLabel)
                {
                    boostedAttributeLabel.TextColor = valueTextColor;
                }
                else
                {
                    boostedAttributeLabel.TextColor = baseTextColor;
                }
            }
        }

        /// <summary>
        /// Adds to the stored boosted value and recomputes the arrows and label color. Unlike Init
        /// it ignores boostsValue, hasEssence and buffLabel and always applies the state color. For
        /// example, base 10, boosted 10 and an increase of 2 gives 12, BOOSTED and textColor.
        /// </summary>
        public virtual void AddBoostedStat(int boostedAttributeIncrease)
        {
            boostedAttribute += boostedAttributeIncrease;

            AttributeState attributeState = AttributeState.BASE;
            Color valueTextColor = baseTextColor;
            if (baseAttribute < boostedAttribute)
            {
                valueTextColor = textColor;
                attributeState = AttributeState.BOOSTED;
            }
            else if (baseAttribute > boostedAttribute)
            {
                valueTextColor = debuffTextColor;
                attributeState = AttributeState.DEBUFF;
            }

            if (attributeBoostArrowsView)
            {
                attributeBoostArrowsView.Init(attributeState);
            }

            if (boostedAttributeLabel != null)
            {
                boostedAttributeLabel.Value = boostedAttribute.ToString();
                boostedAttributeLabel.TextColor = valueTextColor;
            }
        }

        /// <summary>
        /// Raises the base value, updates the icon tint and base label, then passes the same
        /// increase to AddBoostedStat, so the gap between base and boosted stays the same.
        /// </summary>
        public virtual void AddBaseStat(int baseAttributeIncrease)
        {
            baseAttribute += baseAttributeIncrease;

            Color statIconColor = baseIconColor;
            // Compares the already raised base with boosted plus the increase. For example, base
            // 10, boosted 12 and an increase of 3 compares 13 with 15, giving iconColor.
            if (baseAttribute < boostedAttribute + baseAttributeIncrease)
            {
                statIconColor = iconColor;
            }
            else if (baseAttribute > boostedAttribute + baseAttributeIncrease)
            {
                statIconColor = debuffIconColor;
            }
            else
            {
                statIconColor = baseIconColor;
            }

            SetStatIconColor(statIconColor);

            if (baseAttributeLabel != null)
            {
                baseAttributeLabel.Value = baseAttribute.ToString();
            }

            AddBoostedStat(baseAttributeIncrease);
        }

        /// <summary>
        /// Clears both labels and sets label and icon colors back to base, leaving the arrows and
        /// stored values as they are. As a MonoBehaviour method with this name, Unity also calls it
        /// in the editor when the component is added or reset.
        /// </summary>
        public virtual void Reset()
        {
            if (boostedAttributeLabel != null)
            {
                boostedAttributeLabel.TextColor = baseTextColor;
                boostedAttributeLabel.Value = string.Empty;
            }

            if (baseAttributeLabel != null)
            {
                baseAttributeLabel.TextColor = baseTextColor;
                baseAttributeLabel.Value = string.Empty;
            }

            SetStatIconColor(baseIconColor);
        }

        /// <summary>
        /// Subclasses pick the icon for the stat, with hasVessel selecting a variant, and apply the
        /// tints.
        /// </summary>
        protected abstract void SetupStatIcon(CharacterConstants.StatsType statType, bool hasVessel);
        protected abstract void SetStatIconColor(Color color);
    }

    public class CardAttributeController : BaseCardAttributeController
    {
        /// <summary>
        /// Optional, and when it is unset, icon setup and tinting are skipped.
        /// </summary>
        [SerializeField] protected AttributeIconController attributeIcon;

        protected override void SetupStatIcon(CharacterConstants.StatsType statType, bool hasVessel)
        {
            if (attributeIcon != null)
            {
                // The flag has to be set before the sprite request, because the name lookup reads
                // it.
                attributeIcon.enhanced = hasVessel;
                attributeIcon.SetAttributeIconSprite((int)statType);
            }
        }

        protected override void SetStatIconColor(Color color)
        {
            if (attributeIcon != null)
            {
                attributeIcon.SetColor(color);
            }
        }
    }
}
