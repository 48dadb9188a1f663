/*
 * Request type with no fields that only sets Path to "/pvp/refresh".
 */
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.Networking.Requests
{
    public class PvpRefreshRequest : BaseRequest
    {

        public PvpRefreshRequest()
        {
        }

        public override string Path { get { return "/pvp/refresh"; } }

    }
}
