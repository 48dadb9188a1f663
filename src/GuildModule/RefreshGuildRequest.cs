/*
 * Refreshes guild state with no fields; the repository still posts it as a body.
 */
using Newtonsoft.Json;

namespace BridaFen.GuildModule
{
    public class RefreshGuildRequest : BaseRequest
	{
        public RefreshGuildRequest ()
        {
            
        }

        public override string Path { get { return "/guild/refresh"; } }
	}
}
