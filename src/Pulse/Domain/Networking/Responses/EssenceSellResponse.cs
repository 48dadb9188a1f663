/*
 * Reads which essence ids were sold, from the key ids, and the gold amount.
 */
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.Networking.Responses
{
	public class EssenceSellResponse : BaseResponse, IEssenceSellResponse
	{
		[JsonProperty("ids")]
		public long[] EssenceIds { get; set; }

		[JsonProperty("gold")]
		public int Gold { get; set; }
	}
}
