/*
 * Response to selling card backs: the ids read from "ids" and a gold amount read from "gold".
 */
using Newtonsoft.Json;
using BridaFen.Supernova.Client;
using BridaFen.Infrastructure;

namespace BridaFen.Pulse.Domain.Networking.Responses
{
    public class CardBackSellResponse : BaseResponse, ICardBackSellResponse
    {
        public CardBackSellResponse() { }

		[JsonProperty("ids")]
		public long[] CardBackIds { get; set; }

		[JsonProperty("gold")]
		public int Gold { get; set; }
    }
}
