/*
 * Shows one gacha result as a character card inside the results scroller. SetData runs the base
 * Initialize, stores the item data, then configures the character and the featured decoration. The
 * base class reads the character id, quantity and new-label state back through the overridden
 * hooks, so itemData must be assigned before ConfigureCharacter runs.
 */
using BridaFen.Pulse.App.Controllers.Gacha;
using BridaFen.Pulse.Domain.BankModule.Constants;
using BridaFen.Pulse.Presentation.Views.Utils;
using UnityEngine;

namespace BridaFen.Pulse.Presentation.Views.ShopModule
{
    public class GachaResultsCardItemView : CardItemView
    {
        [SerializeField]
        private GameObject featuredCardContainer;

        [SerializeField]
        private GameObject featuredHighlightContainer;

        protected GachaResultsItemData itemData;

        protected override bool ShowCharacterProfile
        {
            get
            {
                return true;
            }
        }

        public void SetData(GachaResultsItemData itemData)
        {
            Initialize();

            this.itemData = itemData;

            ConfigureCharacter();
            ConfigureFeatured();
        }

        private void ConfigureFeatured()
        {
            // Both featured containers follow the same flag, so a card shows either both
            // decorations or neither.
            featuredCardContainer.SetActive(itemData.Featured);
            featuredHighlightContainer.SetActive(itemData.Featured);
        }

        protected override long GetCharacterId()
        {
            // Any reward that is not a character yields -1 instead of its ProductId.
            if (itemData.Reward.ProductType != (int)BankConstants.ProductType.CHARACTER)
            {
                return -1;
            }

            return itemData.Reward.ProductId;
        }

        protected override int GetQuantity()
        {
            return itemData.Quantity;
        }

        protected override bool IsNewLabelVisible()
        {
            // Reads the first-time state from the controller for this reward each time, rather
            // than from itemData.ShowNewLabel.
            return GachaController.GetIsCharacterFirstTimeFromGachaExtraResults(itemData.Reward);
        }
    }
}
