/*
 * Asks for one guild's details; the repository sends it by GET without a body, so the id is also
 * copied into the query string, e.g. id 42 as "42".
 */
using Newtonsoft.Json;

namespace BridaFen.GuildModule
{
    public class DetailGuildRequest : BaseRequest
	{
        public DetailGuildRequest(long id)
        {
            Id = id;

            AdditionalQueries = new System.Collections.Generic.Dictionary<string, string>();
            AdditionalQueries.Add("id", string.Empty + Id);
        }

        public override string Path { get { return "/guild/detail"; } }

        [JsonProperty("id")]
        public long Id { get; set; }
	}
}
