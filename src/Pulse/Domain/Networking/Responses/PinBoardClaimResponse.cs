/*
 * Response to an achievement claim. The claimed block holds an id and a dictionary of claimed
 * achievements keyed by string.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace BridaFen.Pulse.Domain.Networking.Responses
{
	public class PinBoardClaimResponse : SyncResponse
	{
		[JsonProperty("claimed")]
		public PinBoardClaimData claimedData { get; set; }
	}

	public class PinBoardClaimData
	{
		[JsonProperty("id")]
		public int id { get; set; }
		[JsonProperty("achievement")]
		public Dictionary<string, PinBoardClaimAchievement> Achievements { get; set; }
	}
}
