/*
 * Row model for the item tab's scroller: the shop item, the row size and the prefab cell type, all
 * fixed at construction.
 */
using BridaFen.Pulse.Domain.ShopModule.Models;

namespace BridaFen.Pulse.App.Controllers.ShopModule
{
    public class ShopPopupShopItemData
    {
        /// <summary>
        /// item is null for EMPTY placeholder rows; currencyDescriptionKey is optional and defaults
        /// to null.
        /// </summary>
        public ShopPopupShopItemData(IGamerShopItem item, float size, string cellType, string currencyDescriptionKey = null)
        {
            GamerShopItem = item;
            Size = size;
            CellType = cellType;
            CurrencyDescriptionKey = currencyDescriptionKey;
        }

        public IGamerShopItem GamerShopItem { get; private set; }

        public float Size { get; private set; }

        public string CellType { get; private set; }

        public string CurrencyDescriptionKey { get; private set; }
    }
}
