/*
 * JSON data shape for one extra in a gacha offer: product type and id, quantity, probability and
 * an icon flag.
 */
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.GachaModule.Models
{
    public class GachaExtra
    {
        public GachaExtra()
        {

        }
        [JsonProperty("productType")]
        public int ProductType { get; set; }

        [JsonProperty("productId")]
        public long ProductId { get; set; }

        [JsonProperty("quantity")]
        public int Quantity { get; set; }

        [JsonProperty("probability")]
        public float Probability { get; set; }

        /// <summary>
        /// The JSON key "icon" fills ShowIcon.
        /// </summary>
        [JsonProperty("icon")]
        public bool ShowIcon { get; set; }
    }
}
