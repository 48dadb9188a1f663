/*
 * Request with no fields of its own, where only Path, "/pvp/startSkirmish", is set.
 */
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.Networking.Requests
{
    public class PvpStartSkirmishRequest : BaseRequest
    {

        public PvpStartSkirmishRequest()
        {
        }

        public override string Path { get { return "/pvp/startSkirmish"; } }

    }
}
