/*
 * Reads guild leaderboard rows, each with an id, display name, score, rank and icon id.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.Networking.Responses
{
	public class GuildLeaderboardResponse : SyncResponse
	{
		public class GuildLeaderboardRow
		{
			
			[JsonProperty("id")]
			public long Id { get; set; }
			
			[JsonProperty("displayName")]
			public string DisplayName { get; set; }
			
			[JsonProperty("score")]
			public int Score { get; set; }
			
			
			[JsonProperty("rank")]
			public int Rank { get; set; }
			
			[JsonProperty("iconId")]
			public int IconId { get; set; }
		}
		/// <summary>
		/// Rows is a public field and stays null when the JSON has no rows key.
		/// </summary>
		[JsonProperty("rows")]
		public List<GuildLeaderboardRow> Rows;
	}
}
