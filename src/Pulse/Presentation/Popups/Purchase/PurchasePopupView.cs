/*
 * Fills a purchase popup from one UIPurchaseInfo in a single pass: texts, close button visibility,
 * an optional quantity row, and an optional item transform moved into the popup. Each optional
 * part is hidden when the info does not supply it.
 */
using BridaFen.Pulse.App.Controllers.Localizaton;
using BridaFen.Pulse.Presentation.Views.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.Presentation.Popups.Purchase
{
    public class PurchasePopupView : MonoBehaviour
    {
        #region Serialized Fields

        [SerializeField]
        private GameObject closeButton;

        [SerializeField]
        private GameObject quantityContainer;

        [SerializeField]
        private Text title;

        [SerializeField]
        private Text descriptionTitle;

        [SerializeField]
        private Text description;

        [SerializeField]
        private Text numberDescriptionText;

        [SerializeField]
        private Text numberText;

        [SerializeField]
        private Text buttonLabelText;

        [SerializeField]
        private LocalizationController quitButtonLabelText;

        [SerializeField]
        private GameObject itemPanel;

        [SerializeField]
        private Transform itemContainer;

        #endregion

        #region Public Methods

        public void SetUIItemInfo(UIPurchaseInfo uiItemInfo)
        {
            closeButton.SetActive(uiItemInfo.ShowCloseButton);
            title.text = uiItemInfo.Title;
            descriptionTitle.text = uiItemInfo.DescriptionTitle;
            description.text = uiItemInfo.Description;
            buttonLabelText.text = uiItemInfo.PurchaseButtonText;
            // The quit label receives a localization key, while the other texts are assigned as
            // finished strings.
            quitButtonLabelText.LocalizationKey = uiItemInfo.QuitButtonText;

            // The quantity container is only hidden here, never switched on, so when ShowQuantity
            // is true its visibility is whatever the popup already had.
            if (uiItemInfo.ShowQuantity)
            {
                numberText.text = string.Empty + uiItemInfo.Quantity;
                numberDescriptionText.text = uiItemInfo.QuantityDescription;
            }
            else
            {
                quantityContainer.SetActive(false);
            }

            if (uiItemInfo.Transform != null)
            {
                // Passing false keeps the item's local position, rotation and scale values when it
                // moves under the item container; with no transform the whole item panel is hidden
                // instead.
                uiItemInfo.Transform.SetParent(itemContainer, false);
                uiItemInfo.FixRectTransform();
            }
            else
            {
                itemPanel.gameObject.SetActive(false);
            }
        }
        #endregion
    }
}
