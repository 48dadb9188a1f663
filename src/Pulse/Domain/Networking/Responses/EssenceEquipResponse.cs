/*
 * Reads a sacrifice result: a soul id, the sacrificed stat and id pairs, and an awaken flag.
 */
using BridaFen.Pulse.Domain.Networking.Requests;
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.Networking.Responses
{
	public class EssenceEquipResponse : BaseResponse
	{
		[JsonProperty("soulId")]
		public long soulId;
		
		[JsonProperty("sacrificed")]
		public EquippedEssence[] sacrificed;
		
		[JsonProperty("awaken")]
		public bool awaken;
		
	}
}
