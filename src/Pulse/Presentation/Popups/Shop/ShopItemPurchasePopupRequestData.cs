/*
 * Request data for an item purchase popup. The item data is fixed at construction, while the
 * close, cancel and accept callbacks are public fields assigned later, so any of them may stay
 * null.
 */
using BridaFen.Pulse.App.Controllers.ShopModule;
using System;

namespace BridaFen.Pulse.Presentation.Popups.Shop
{
    public class ShopItemPurchasePopupRequestData
    {
        public ShopPopupShopItemData ItemData { get; private set; }
        public Action CloseEvent;
        public Action CancelEvent;
        public Action AcceptEvent;

        public ShopItemPurchasePopupRequestData(ShopPopupShopItemData itemData)
        {
            ItemData = itemData;
        }
    }
}
