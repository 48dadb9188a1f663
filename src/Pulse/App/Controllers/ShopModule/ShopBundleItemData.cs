/*
 * Row model for a bundle shop cell: the bundle campaign, fixed at construction, plus its cell
 * type, size and owning bundle tab controller.
 */
using BridaFen.Pulse.Domain.ShopModule.Models;

namespace BridaFen.Pulse.App.Controllers.ShopModule
{
    public class ShopBundleItemData
    {
        public ShopBundleItemData(IGamerBundleCampaign bundle)
        {
            Bundle = bundle;
        }

        public IGamerBundleCampaign Bundle { get; private set; }

        public string CellType { get; set; }

        public float Size;

        public ShopBundleTabController BundleTabController { get; set; }
    }
}
