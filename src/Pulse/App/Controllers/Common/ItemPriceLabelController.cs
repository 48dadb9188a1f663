/*
 * Displays an item price as its quantity, through the int Value of NumberTextController, and, when
 * a sprite controller is assigned, as a currency icon chosen by product type and item id. The
 * field-based overload reuses one ItemPrice instance, writing into it on later calls.
 */
using BridaFen.Pulse.Domain.BankModule.Constants;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Presentation.Views.GamerViewModule;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.Common
{
    public class ItemPriceLabelController : NumberTextController
    {
        [SerializeField]
        private CurrencyDynamicSpriteController itemSpriteController;

        private IItemPrice localItemPrice;

        public void SetItemPrice(int quantity, BankConstants.ProductType productType, long itemId)
        {
            if (localItemPrice != null)
            {
                // Updates the held instance in place instead of allocating a new one.
                localItemPrice.Quantity = quantity;
                localItemPrice.ProductType = productType;
                localItemPrice.ItemId = itemId;
            }else
            {
                localItemPrice = new ItemPrice(productType, itemId, quantity);
            }
            ConfigureControllerWithItemPrice(localItemPrice);
        }

        public void SetItemPrice(IItemPrice itemPrice)
        {
            // Does not keep the caller's object, so the int overload allocates its own instead of
            // writing into it.
            localItemPrice = null;
            ConfigureControllerWithItemPrice(itemPrice);
        }

        void ConfigureControllerWithItemPrice(IItemPrice itemPrice)
        {
            // The int setter skips the text update when the quantity equals the last one shown.
            Value = itemPrice.Quantity;
            ConfigureIconWithItemPrice(itemPrice);
        }

        void ConfigureIconWithItemPrice(IItemPrice itemPrice)
        {
            if(itemSpriteController != null)
            {
                // Product type is passed as its underlying int value.
                itemSpriteController.SetCurrencySprite((int)itemPrice.ProductType, itemPrice.ItemId);
            }
        }
    }
}
