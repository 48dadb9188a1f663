/*
 * Wraps one EVBERA offer with the cell type and size a scroller row needs to display it.
 */
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.App.Controllers.ShopModule
{
    public class ShopPopupEVBERAItemData
    {
        public ShopPopupEVBERAItemData(IEvberaShop evberaShop)
        {
            EvberaShop = evberaShop;
        }

        public IEvberaShop EvberaShop { get; private set; }

        public string CellType { get; set; }

        public float Size;
    }
}
