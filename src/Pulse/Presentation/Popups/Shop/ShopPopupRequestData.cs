/*
 * Request data for the shop popup. Parameters pairs the shop section that was requested, taken
 * from RequestType, with a callback for when the shop closes. Both values are set only through the
 * constructors and cannot be changed afterwards.
 */
using System;

namespace BridaFen.Pulse.Presentation.Popups.Shop
{
    public class ShopPopupRequestData
    {
        public enum RequestType
        {
            Bundle,
            EVBERA,
            Gold,
            Item
        }

        public class Parameters
        {
            public RequestType CurrentRequestType { get; private set; }
            public Action OnShopClose { get; private set; }

            public Parameters(RequestType requestType, Action onShopClose)
            {
                CurrentRequestType = requestType;
                OnShopClose = onShopClose;
            }
        }

        public Parameters parameters { get; private set; }

        public ShopPopupRequestData(Parameters parameters)
        {
            this.parameters = parameters;
        }
    }

}
