/*
 * Reads player leaderboard rows, each with an id, nickname, score, rank and character.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.Networking.Responses
{
	public class LeaderboardResponse : SyncResponse
	{
		public class LeaderboardRow
		{
			[JsonProperty("id")]
			public long Id { get; set; }
			
			[JsonProperty("nickname")]
			public string Nickname { get; set; }
			
			[JsonProperty("score")]
			public int Score { get; set; }
			
			[JsonProperty("rank")]
			public int Rank { get; set; }
			
			/// <summary>
			/// The JSON key characterId fills the property LeaderId, so the two names differ.
			/// </summary>
			[JsonProperty("characterId")]
			public int LeaderId { get; set; }
		}
		[JsonProperty("rows")]
		public List<LeaderboardRow> Rows;
	}
}
