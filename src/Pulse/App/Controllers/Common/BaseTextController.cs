/*
 * Base for components that write into a UI Text on the same GameObject. The Text is found on first
 * use and cached.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.App.Controllers.Common
{
    public abstract class BaseTextController : MonoBehaviour
    {
        [SerializeField]
        private Text text;

        /// <summary>
        /// Lazily fills the serialized field with GetComponent when it is unset. This can still
        /// return null if no Text is attached.
        /// </summary>
        protected Text Text
        {
            get
            {
                if (text == null)
                {
                    text = gameObject.GetComponent<Text>();
                }

                return text;
            }
        }

        protected void SetText(string newText)
        {
            Text.text = newText;
        }
    }
}
