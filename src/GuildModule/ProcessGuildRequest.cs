/*
 * Answers a guild join request, posting the id (the factory's guildId) and the accept flag to the
 * process endpoint.
 */
using Newtonsoft.Json;

namespace BridaFen.GuildModule
{
    public class ProcessGuildRequest : BaseRequest
	{
        public ProcessGuildRequest(long id,bool accept)
        {
            Id = id;
            Accept = accept;
        }

        public override string Path { get { return "/guild/process"; } }

		[JsonProperty("id")]
		public long Id { get; set; }

        [JsonProperty("accept")]
        public bool Accept { get; set; }
	}
}
