/*
 * Fills one help entry. The orientation decides whether the width element goes last or first among
 * its siblings. The header and body are localized from their keys or hidden when a key is empty,
 * and the sprite proxy loads the entry's image or is hidden. Header, body and proxy are each
 * skipped when not assigned.
 */
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Domain.Models;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace BridaFen.Pulse.Presentation.Popups.StandardHelpPopup
{
    public class StandardHelpPopupItemView : MonoBehaviour
    {
        [SerializeField] private Text                header;
        [SerializeField] private Text                body;
        [SerializeField] private SpriteProxy         proxy;
        [SerializeField] private LayoutElement       widthLayoutElement;

        [Inject] private ILocalizationService _localizationService;

        public void UpdateView(IHelpItems item)
        {
            // Only the exact string "left" moves the element to the end; any other value,
            // including null, moves it to the front.
            if (item.Orientation == "left")
            {
                widthLayoutElement.transform.SetAsLastSibling();
            }
            else
            {
                widthLayoutElement.transform.SetAsFirstSibling();
            }

            if (header != null)
            {
                // The text is enabled first and disabled only for an empty key, so each call sets
                // visibility from the current item rather than from earlier calls.
                header.enabled = true;

                if (string.IsNullOrEmpty(item.HeaderLK))
                {
                    header.enabled = false;
                }
                else
                {
                    header.text = _localizationService.GetStringForKey(item.HeaderLK);
                }
            }

            if (body != null)
            {
                body.enabled = true;

                if (string.IsNullOrEmpty(item.BodyLK))
                {
                    body.enabled = false;
                }
                else
                {
                    body.text   = _localizationService.GetStringForKey(item.BodyLK);
                }
            }

            if (proxy != null)
            {
                proxy.gameObject.SetActive(true);

                if (string.IsNullOrEmpty(item.ImageAB))
                {
                    proxy.gameObject.SetActive(false);
                }
                else
                {
                    // The bundle name comes from the item Id, and ImageAB is passed as the
                    // sub-asset name, so the proxy loads a named sub-asset.
                    proxy.ChangeAsset(AssetPath.GetHelpItemAssetBundleName(item.Id), AssetPath.GetHelpItemAssetName(), item.ImageAB);
                }
            }

            // A width of -1 or lower leaves the preferred width untouched; for example, 300 sets
            // it to 300.
            if (widthLayoutElement != null && item.MaxImageWidth > -1)
            {
                widthLayoutElement.preferredWidth = item.MaxImageWidth;
            }
        }
    }
}
