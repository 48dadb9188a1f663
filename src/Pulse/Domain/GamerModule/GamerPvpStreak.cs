/*
 * JSON record of a season's win, lose and live streak counters.
 */
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.GamerModule
{
	public class GamerPvpStreak : IGamerPvpStreak
	{
		[JsonProperty("win")]
		public int Win { get; set; }

		[JsonProperty("lose")]
		public int Lose { get; set; }

		[JsonProperty("live")]
		public int Live { get; set; }
	}
}
