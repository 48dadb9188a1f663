/*
 * Maps a JSON stage entry's stageId and deckId keys onto typed properties, with no other logic.
 */
using BridaFen.Pulse.Domain.Models;
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.GamerModule
{
	public class GamerSimpleStage : IGamerSimpleStage
	{
		[JsonProperty (PropertyName = "stageId")]
		public long StageId { get; set; }

		[JsonProperty (PropertyName = "deckId")]
		public int DeckId { get; set; }
	}
}
