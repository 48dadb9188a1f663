/*
 * Wraps a UI Text and can show or hide it by enabling or disabling the component.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.Presentation.Views.Common
{
    public class TextView : MonoBehaviour, ITextView
    {
        [SerializeField]
        private Text text;

        /// <summary>
        /// Checks the field directly, without the lookup the Text getter performs.
        /// </summary>
        public bool IsWrong()
        {
            return text == null;
        }

        public Text Text
        {
            get
            {
                if (text == null)
                {
                    // Falls back to a Text on this GameObject and caches it.
                    text = GetComponent<Text>();
                }
                return text;
            }
            set
            {
                text = value;
            }
        }

        public void Show()
        {
            // Show and Hide read the field directly, so it must be assigned in the inspector or
            // fetched through Text first.
            text.enabled = true;
        }

        public void Hide()
        {
            text.enabled = false;
        }
    }
}
