/*
 * Carries a member id and a new rank to the guild change-rank endpoint, serialized as the JSON
 * fields id and rank.
 */
using BridaFen.GuildModule.Enums;
using Newtonsoft.Json;

namespace BridaFen.GuildModule
{
    public class ChangeRankGuildRequest : BaseRequest
	{
        public ChangeRankGuildRequest(long id, int rank)
        {
            Id = id;
            Rank = rank;
        }

        public override string Path { get { return "/guild/changeRank"; } }

		[JsonProperty("id")]
		public long Id { get; set; }

        [JsonProperty("rank")]
        public long Rank { get; set; }
	}
}
