/*
 * Shows or hides the loading popup's visual root and sets its text. Each method does nothing when
 * its serialized reference is unassigned.
 */
using BridaFen.Pulse.App.Controllers.Common;
using UnityEngine;

namespace BridaFen.Pulse.Presentation.Popups.Loading
{
    public class LoadingPopupView : MonoBehaviour
    {
        [SerializeField] private GameObject visualRoot;
        [SerializeField] private ExtendedTextController loadingText;

        /// <summary>
        /// A null or empty text leaves the text already set on the controller.
        /// </summary>
        public void Initialize(string text = null)
        {
            if (loadingText != null && !string.IsNullOrEmpty(text))
            {
                loadingText.Value = text;
            }
        }

        public void Hide()
        {
            if (visualRoot != null)
            {
                visualRoot.SetActive(false);
            }
        }

        public void Show()
        {
            if (visualRoot != null)
            {
                visualRoot.SetActive(true);
            }
        }
    }
}
