/*
 * An immutable request for a currency info popup: the item id plus close and load-complete
 * callbacks, which are null when omitted.
 */
using System;

namespace BridaFen.Pulse.Presentation.Popups.CurrencyInfoPopup
{
    public class CurrencyInfoPopupRequestData
    {
        public CurrencyInfoPopupRequestData(long itemId, Action onClose = null, Action onLoadComplete = null)
        {
            this.itemId = itemId;
            this.OnClose = onClose;
            this.OnLoadComplete = onLoadComplete;
        }

        public long itemId { get; private set; }
        public Action OnClose { get; private set; }
        public Action OnLoadComplete { get; private set; }
    }
}
