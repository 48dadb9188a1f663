/*
 * Extends ExtendedTextController so that each text refresh also applies a serialized color to the
 * underlying Text. Setting TextColor repaints immediately.
 */
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.Common
{
    public class ColoredTextController : ExtendedTextController
    {
        [SerializeField]
        private Color textColor;

        public virtual Color TextColor
        {
            get { return this.textColor;}
            // Stores the color and pushes it to the Text at once, without waiting for the next
            // SetText.
            set {
                this.textColor = value;
                this.Text.color = this.textColor;
            }
        }

        protected override void SetText()
        {
            // Unity's bool conversion makes this false for a missing or destroyed Text, so nothing
            // is written in that case.
            if (!Text)
            {
                return;
            }

            base.SetText();
            Text.color = this.TextColor;
        }
    }
}
