/*
 * A gift waiting to be claimed, read from JSON. Type is kept as the raw integer from the server,
 * and ProductTypeEnum casts it to BankConstants.ProductType.
 */
using Newtonsoft.Json;
using BridaFen.Pulse.Domain.BankModule.Constants;
using BridaFen.Pulse.Domain.GiftsModule.Interfaces;

namespace BridaFen.Pulse.Domain.GiftsModule.Aggregates
{
    public class GamerGift : IGamerGift
    {
        public GamerGift()
        {
            // Default constructor
        }

        [JsonProperty("id")]
        public long Id { get; set; }

        [JsonProperty("type")]
        public int Type { get; set; }

        [JsonProperty("value")]
        public long Value { get; set; }

        [JsonProperty("quantity")]
        public int Quantity { get; set; }

        [JsonProperty("expireAt")]
        public long ExpireAt { get; set; }

        [JsonProperty("msg")]
        public string Msg { get; set; }

        [JsonProperty("receivedAt")]
        public long ReceivedAt { get; set; }

        public BankConstants.ProductType ProductTypeEnum
        {
            // A plain cast does no range check, so an integer with no matching member yields an
            // unnamed enum value instead of an error.
            get { return (BankConstants.ProductType)Type; }
        }
    }
}
