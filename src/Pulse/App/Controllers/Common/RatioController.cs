/*
 * Shows a value and a maximum on up to three optional number labels: one as "value/max", one with
 * the value alone and one with the max after a slash. The Value and Max setters each refresh all
 * labels, while SetRatio sets both before a single refresh.
 */
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.Common
{
    public class RatioController : MonoBehaviour
    {
        [SerializeField]
        NumberTextController CombinedText;

        [SerializeField]
        NumberTextController ValueText;

        [SerializeField]
        NumberTextController MaxText;

        private int _value;
        private int _max;

        public int Value
        {
            set
            {
                _value = value;
                UpdateText();
            }
        }

        public int Max
        {
            set
            {
                _max = value;
                UpdateText();
            }
        }

        public void SetRatio(int value, int max)
        {
            _value = value;
            _max = max;
            UpdateText();
        }

        void UpdateText()
        {
            if (CombinedText)
            {
                CombinedText.SetFraction(_value, _max);
            }

            if (ValueText)
            {
                ValueText.Value = _value;
            }

            if (MaxText)
            {
                // Through the Prefix setter the slash is joined with the label's original prefix
                // and padding, so with neither, max 10 reads "/10".
                MaxText.Prefix = "/";
                MaxText.Value = _max;
            }
        }

        public void ClearText()
        {
            // Blanks only the displayed text; the cached numbers in each label are kept.
            if (CombinedText)
            {
                CombinedText.ClearText();
            }

            if (ValueText)
            {
                ValueText.ClearText();
            }

            if (MaxText)
            {
                MaxText.ClearText();
            }
        }
    }
}
