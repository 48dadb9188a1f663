/*
 * Request for "/shopItem/buy" carrying an item id and a quantity as "id" and "quantity".
 */
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.Networking.Requests
{
    public class ShopItemPurchaseRequest : BaseRequest
    {
        /// <summary>
        /// Quantity defaults to 1 when omitted, so new ShopItemPurchaseRequest(5) serializes a
        /// quantity of 1.
        /// </summary>
        public ShopItemPurchaseRequest(long itemId, int quantity = 1)
        {
            this.Id = itemId;
            this.Quantity = quantity;
        }

        public override string Path
        {
            get { return "/shopItem/buy"; }
        }

        // Id shop item
        [JsonProperty("id")]
        public long Id { get; private set; }

        [JsonProperty("quantity")]
        public int Quantity { get; private set; }
        
    }
}
