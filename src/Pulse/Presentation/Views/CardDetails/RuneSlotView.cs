/*
 * Shows a rune slot's type name and loads its icon through an asset proxy. Reset blanks the slot
 * and hides the icon. CleanResources releases the loaded icon asset.
 */
using BridaFen.Pulse.Domain.RuneModule.Constants;
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.Presentation.Views.CardDetails
{
    public class RuneSlotView : MonoBehaviour
    {
        [SerializeField]
        private Text slotNameLabel = null;

        [SerializeField]
        private TextureProxy slotIcon = default;

        /// <summary>
        /// The label shows the enum member's name as written. The asset bundle name comes from
        /// iconId, and the icon path comes from AssetPath.
        /// </summary>
        public void Init(RuneConstants.RuneType slotType, long iconId)
        {
            if (this.slotNameLabel != null)
            {
                this.slotNameLabel.text = slotType.ToString();
            }

            if (this.slotIcon != null)
            {
                this.slotIcon.gameObject.SetActive(true);
                // The icon object is made visible before its asset is requested.
                this.slotIcon.ChangeAsset(AssetPath.GetRuneAssetBundleName(iconId), AssetPath.GetRuneIconAssetPath(), string.Empty);
            }
        }

        /// <summary>
        /// Unity also calls a method with this name in the editor when the component is added or
        /// reset in the inspector. This one hides the icon without releasing its asset.
        /// </summary>
        public void Reset()
        {
            if (this.slotNameLabel != null)
            {
                this.slotNameLabel.text = string.Empty;
            }

            if (this.slotIcon != null)
            {
                this.slotIcon.gameObject.SetActive(false);
            }
        }

        public void CleanResources()
        {
            slotIcon.Clear();
        }
    }
}
