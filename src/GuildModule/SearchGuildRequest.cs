using Newtonsoft.Json;
using System.Collections.Generic;

namespace BridaFen.GuildModule
{
    /// <summary>
    /// This request is sent with GET, so the search name goes only into the query string.
    /// </summary>
    public class SearchGuildRequest : BaseRequest
	{
        public SearchGuildRequest(string name)
        {
            AdditionalQueries = new Dictionary<string, string>();
            // The name is added as given, including when it is null or empty.
            AdditionalQueries.Add("name", name);
        }

        public override string Path { get { return "/guild/search"; } }
	}
}
