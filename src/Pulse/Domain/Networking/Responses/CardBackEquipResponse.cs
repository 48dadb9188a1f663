/*
 * Response to equipping a card back, read as two long ids from the JSON "from" and "to" keys.
 */
using Newtonsoft.Json;
using BridaFen.Supernova.Client;
using BridaFen.Infrastructure;

namespace BridaFen.Pulse.Domain.Networking.Responses
{
    public class CardBackEquipResponse : BaseResponse, ICardBackEquipResponse
    {
        public CardBackEquipResponse() { }

        [JsonProperty("from")]
        public long From { get; set;}

        [JsonProperty ("to")]
        public long To { get; set;}

    }
}
