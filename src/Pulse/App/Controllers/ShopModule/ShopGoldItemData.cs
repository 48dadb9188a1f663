/*
 * Wraps one gold offer for a gold tab row; Size is taken from the GOLD prefab.
 */
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.App.Controllers.ShopModule
{
    public class ShopGoldItemData
    {
        public ShopGoldItemData(IGoldShop goldShop)
        {
            GoldShop = goldShop;
        }

        public IGoldShop GoldShop { get; private set; }

        public float Size;
    }
}
