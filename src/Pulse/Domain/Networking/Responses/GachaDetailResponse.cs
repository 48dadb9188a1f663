/*
 * Sync response that carries one gacha's details, read from the key gacha.
 */
using BridaFen.Pulse.Domain.GachaModule.Models;
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.Networking.Responses
{
	public class GachaDetailResponse : SyncResponse
	{
		[JsonProperty("gacha")]
		public GamerGacha GachaDetail { get; set; }
	}
}
