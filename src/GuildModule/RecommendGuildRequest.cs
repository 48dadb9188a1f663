/*
 * Fetches recommended guilds; it has no payload, and the repository sends it by GET.
 */
using Newtonsoft.Json;

namespace BridaFen.GuildModule
{
    public class RecommendGuildRequest : BaseRequest
	{
        public RecommendGuildRequest()
        {
            
        }

        public override string Path { get { return "/guild/recommend"; } }
	}
}
