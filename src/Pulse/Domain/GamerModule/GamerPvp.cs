/*
 * A gamer's PvP record read from JSON: match and win counts, tier and the id of the deck used.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.PvpModule.Constants;

namespace BridaFen.Pulse.Domain.GamerModule
{
	public class GamerPvp : ServerDataModel, IGamerPvp
	{
		[JsonProperty("match")]
		public int Match { get; set; }

		[JsonProperty("win")]
		public int Win { get; set; }

		[JsonProperty("tier")]
		public int Tier { get; set; }

		[JsonProperty("deckId")]
		public int DeckId { get; set; }
	}
}
