/*
 * Request type with no fields of its own; its Path is "/stage/kickout".
 */
using Newtonsoft.Json;
namespace BridaFen.Pulse.Domain.Networking.Requests
{
    public class StageKickoutRequest : BaseRequest
    {
        public StageKickoutRequest()
        {
        }

        public override string Path
        {
            get { return "/stage/kickout"; }
        }
    }
}
