/*
 * Shows a hand card's four stats (attack, defense, magic attack, magic defense) along with a
 * used-card overlay and a dead-card overlay. Each stat setter has two overloads: the one-argument
 * version colors the label with neutralColor, and the version with a bool picks positiveColor or
 * negativeColor. All setters funnel into SetTextControllerValueAndColor, which writes value and
 * color together. Both overlays are hidden in Awake.
 */
using BridaFen.Pulse.App.Controllers.Common;

using DG.Tweening;
using UnityEngine;

namespace BridaFen.Pulse.Presentation.Views.BattleModule
{
    public class HandCardStatsView : MonoBehaviour
    {
        #region Inspector Fields

        [SerializeField]
        private GameObject statsContainer;

        [SerializeField]
        private ColoredTextController attackLabel;

        [SerializeField]
        private ColoredTextController defenseLabel;

        [SerializeField]
        private ColoredTextController magicAttackLabel;

        [SerializeField]
        private ColoredTextController magicDefenseLabel;

        [SerializeField]
        private Color neutralColor;

        [SerializeField]
        private Color positiveColor;

        [SerializeField]
        private Color negativeColor;

        [SerializeField]
        private GameObject usedCardOverlay;

        [SerializeField]
        private GameObject deadCardOverlay;

        #endregion

        #region Properties + Memmbers

        private Sequence currentSequence;

        #endregion

        #region Monobehaviour Methods

        private void Awake()
        {
            // Both overlays start hidden until a caller sets them.
            SetDeadCardOverlayState(false);
            SetUsedCardOverlayState(false);
        }

        #endregion

        #region Public Methods

        public void SetUsedCardOverlayState(bool state)
        {
            this.SetOverlayState(usedCardOverlay, state);
        }

        public void SetDeadCardOverlayState(bool state)
        {
            this.SetOverlayState(deadCardOverlay, state);
        }

        /// <summary>
        /// Skips an overlay that is not assigned in the inspector.
        /// </summary>
        private void SetOverlayState(GameObject overlay, bool state)
        {
            if (overlay != null)
            {
                overlay.SetActive(state);
            }
        }

        public void SetAtkLabel(string atk)
        {
            this.SetTextControllerValueAndColor(attackLabel, atk, neutralColor);
        }

        /// <summary>
        /// For example, SetAtkLabel("12", false) shows 12 in negativeColor.
        /// </summary>
        public void SetAtkLabel(string atk, bool isPositive)
        {
            this.SetTextControllerValueAndColor(attackLabel, atk, GetColorWithBool(isPositive));
        }

        public void SetDefenseLabel(string def)
        {
            this.SetTextControllerValueAndColor(defenseLabel, def, neutralColor);
        }

        public void SetDefenseLabel(string def, bool isPositive)
        {
            this.SetTextControllerValueAndColor(defenseLabel, def, GetColorWithBool(isPositive));
        }

        public void SetMagicAtkLabel(string magAtk)
        {
            this.SetTextControllerValueAndColor(magicAttackLabel, magAtk, neutralColor);
        }

        public void SetMagicAtkLabel(string magAtk, bool isPositive)
        {
            this.SetTextControllerValueAndColor(magicAttackLabel, magAtk, GetColorWithBool(isPositive));
        }

        public void SetMagicDefenseLabel(string magDef)
        {
            this.SetTextControllerValueAndColor(magicDefenseLabel, magDef, neutralColor);
        }

        public void SetMagicDefenseLabel(string magDef, bool isPositive)
        {
            this.SetTextControllerValueAndColor(magicDefenseLabel, magDef, GetColorWithBool(isPositive));
        }

        #endregion

        #region PRivate Methods

        /// <summary>
        /// Sets the value before the color, so both change in the same call.
        /// </summary>
        private void SetTextControllerValueAndColor(ColoredTextController textController, string value, Color color)
        {
            textController.Value = value;
            textController.TextColor = color;
        }

        /// <summary>
        /// True gives positiveColor and false gives negativeColor; neutralColor comes only from the
        /// one-argument setters.
        /// </summary>
        private Color GetColorWithBool(bool isPositive)
        {
            return isPositive ? positiveColor : negativeColor;
        }

        #endregion
    }
}
