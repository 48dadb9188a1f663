/*
 * Posts the id of the member to remove to the kick endpoint as the JSON field id.
 */
using Newtonsoft.Json;

namespace BridaFen.GuildModule
{
    public class KickGuildRequest: BaseRequest
	{
        public KickGuildRequest(long id)
        {
            Id = id;
        }

        public override string Path { get { return "/guild/kick"; } }

		[JsonProperty("id")]
		public long Id { get; set; }
	}
}
