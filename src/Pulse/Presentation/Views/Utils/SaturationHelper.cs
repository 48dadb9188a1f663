/*
 * Shows an overlay image in the disabled state and hides it in the enabled state, starting enabled
 * on Awake.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.Presentation.Views.Utils
{
    public class SaturationHelper : MonoBehaviour
    {
        [SerializeField]
        private Image disabledStatusImage;

        private void Awake()
        {
            SetEnabled(true);
        }

        public void SetEnabled(bool enabled)
        {
            // A missing image makes SetEnabled do nothing.
            if (disabledStatusImage != null)
            {
                disabledStatusImage.enabled = !enabled;
            }
        }
    }
}
