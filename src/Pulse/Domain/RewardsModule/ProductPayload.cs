/*
 * Payload naming a product by type and id; the JSON productType field is read straight into the
 * bank ProductType enum.
 */
using BridaFen.Pulse.Domain.BankModule.Constants;
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.RewardsModule
{
    public class ProductPayload : IProductPayload
    {
        [JsonProperty("productType")] 
        public BankConstants.ProductType ProductType { get; set; }

        [JsonProperty("productId")] 
        public long ProductId { get; set; }
    }
}
