/*
 * Request with no fields of its own, where only Path, "/pvp/connectionReady", is set.
 */
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.Networking.Requests
{
    public class PvpConnectionReadyRequest : BaseRequest
    {

        public PvpConnectionReadyRequest()
        {
        }

        public override string Path { get { return "/pvp/connectionReady"; } }

    }
}
