/*
 * JSON record of a season's total match and win counts.
 */
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.GamerModule
{
	public class GamerPvpTotal : IGamerPvpTotal
	{
		[JsonProperty("match")]
		public int Match { get; set; }

		[JsonProperty("win")]
		public int Win { get; set; }
	}
}
