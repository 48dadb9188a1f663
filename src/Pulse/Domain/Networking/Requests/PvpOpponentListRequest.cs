/*
 * Request type with no fields that only sets Path to "/pvp/opponents".
 */
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.Networking.Requests
{
    public class PvpOpponentListRequest : BaseRequest
    {
        public PvpOpponentListRequest()
        { }

        public override string Path { get { return "/pvp/opponents"; } }
    }
}
