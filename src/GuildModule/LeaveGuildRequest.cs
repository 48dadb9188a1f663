/*
 * Leaving needs no payload; the request supplies only its endpoint path.
 */
using Newtonsoft.Json;

namespace BridaFen.GuildModule
{
    public class LeaveGuildRequest: BaseRequest
	{
        public LeaveGuildRequest()
        {
            
        }

        public override string Path { get { return "/guild/leave"; } }
	}
}
