/*
 * Request payload for a shop bundle detail popup. Its nested Parameters holds the bundle campaign
 * and a callback for when the shop closes, and both the campaign and the callback can only be set
 * through the constructors.
 */
using BridaFen.Pulse.Domain.ShopModule.Models;
using System;

namespace BridaFen.Pulse.Presentation.Popups.Shop
{
    public class ShopBundleDetailRequestData
    {
        public class Parameters
        {
            public IGamerBundleCampaign GamerBundleCampaign { get; private set; }
            public Action OnShopClose { get; private set; }

            public Parameters(IGamerBundleCampaign gamerBundleCampaign, Action onShopClose)
            {
                GamerBundleCampaign = gamerBundleCampaign;
                OnShopClose = onShopClose;
            }
        }

        /// <summary>
        /// Returns the Parameters object passed to the constructor unchanged, including null.
        /// </summary>
        public Parameters parameters { get; private set; }

        public ShopBundleDetailRequestData(Parameters parameters)
        {
            this.parameters = parameters;
        }
    }
}
