/*
 * Asks to join a guild by posting the guild id to the join endpoint as the JSON field id.
 */
using Newtonsoft.Json;

namespace BridaFen.GuildModule
{
    public class JoinGuildRequest : BaseRequest
	{
        public JoinGuildRequest(long id)
        {
            Id = id;
        }

        public override string Path { get { return "/guild/join"; } }

		[JsonProperty("id")]
		public long Id { get; set; }
	}
}
