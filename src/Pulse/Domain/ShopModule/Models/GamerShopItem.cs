/*
 * Shop item deserialized from server JSON. The raw productType and limitType integers are exposed
 * as enums through casting properties. The time helpers compare StartAt and EndAt against the
 * current server Unix time. ItemShop loads the master data entry with this item's Id on first
 * access and caches it. ItemPrice builds a fresh price object from CurrencyId and Price on each
 * read.
 */
using BridaFen.Pulse.Domain.BankModule.Constants;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.ShopModule.Constants;
using BridaFen.Supernova.Client;
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.ShopModule.Models
{
    public class GamerShopItem : ServerDataModel, IGamerShopItem
    {
        IItemShop cachedItemShop;

        [JsonProperty("id")]
        public long Id { get; set; }

        [JsonProperty("productType")]
        public int productType { get; set; }

		/// <summary>
		/// The enum cast does not validate, so an undefined integer passes through as an unnamed
		/// enum value.
		/// </summary>
		public BankConstants.ProductType ProductType
        {
            get
            {
				return (BankConstants.ProductType)productType;
            }
        }

		[JsonProperty("productId")]
		public long ProductId { get; set; }

        [JsonProperty("quantity")]
        public int Quantity { get; set; }

        /// <summary>
        /// Currency Id of Price to buy this Product
        /// </summary>
        [JsonProperty("currencyId")]
        public long CurrencyId { get; set; }

        [JsonProperty("price")]
        public int Price { get; set; }

        [JsonProperty("startAt")]
        public int StartAt { get; set; }

        [JsonProperty("endAt")]
        public int EndAt { get; set; }

        [JsonProperty("limit")]
        public int Limit { get; set; }

        [JsonProperty("limitType")]
        public int limitType { get; set; }

        /// <summary>
        /// Maps 0 to LifeTime, 1 to Daily and 2 to Weekly.
        /// </summary>
        public ShopConstants.ItemLimitType LimitType
        {
            get
            {
				return (ShopConstants.ItemLimitType)limitType;
            }
        }

        [JsonProperty("buyable")]
        public bool Buyable { get; set; }

		/// <summary>
		/// Checks only the end time, not StartAt or Buyable. With EndAt 500 and server time 500,
		/// timeLeft is 0 and the result is false.
		/// </summary>
		public bool StillPurchasable {
			get {
				int timeLeft = (int)( EndAt - ServerTime.CurrentServerUnixTime );
				return timeLeft > 0; 
			}
		}

		[JsonProperty("count")]
        public int Count { get; set; }

        /// <summary>
        /// Limit 5 with Count 2 gives 3; a Count above Limit gives a negative result.
        /// </summary>
        public int CopiesLeft
        {
            get
            {
                return Limit - Count;
            }
        }

        /// <summary>
        /// Positive while the sale has not started, and zero or negative once StartAt has passed.
        /// </summary>
        public int TimeToNextSale
        {
            get
            {
                return (int)(StartAt - ServerTime.CurrentServerUnixTime);
            }
        }

        public IItemShop ItemShop
        {
            get
            {
                // Only a non-null lookup result is cached; a null result triggers a new lookup on
                // the next access.
                if (cachedItemShop == null)
                {
                    cachedItemShop = DataModelService.GetMasterDataModelEntryById<IItemShop>(Id);
                }
                return cachedItemShop;
            }
        }

        public IItemPrice ItemPrice
        {
            get
            {
                // The product type is always ITEM here, whatever ProductType holds, and a new
                // instance is made on each access.
                return new ItemPrice(BankConstants.ProductType.ITEM, CurrencyId, Price);
            }
        }
    }
}
