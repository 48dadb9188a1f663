/*
 * Research state read from JSON: ids of completed items, and in-progress items keyed by research
 * id. The private progressingItems mirror maps the string JSON keys to long keys.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace BridaFen.Pulse.Domain.GamerModule
{
	public class GamerResearch : IGamerResearch
	{
		[JsonProperty("completed")]
		public long[] CompleteItems { get; set; }

		// The key is researchId
		public Dictionary<long, IGamerResearchItem> ProgressingItems { get; set; }
		[JsonProperty("inProgress")]
		private Dictionary<string, GamerResearchItem> progressingItems { get { return ProgressingItems.CastToDictionary<string, GamerResearchItem, long, IGamerResearchItem>(); } set { ProgressingItems = value.CastToDictionary<long, IGamerResearchItem, string, GamerResearchItem>(); } }
	}
}
