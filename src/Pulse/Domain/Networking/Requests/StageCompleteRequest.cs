/*
 * Request type with no fields of its own; its only member sets Path to "/stage/complete".
 */
using BridaFen.Pulse.Domain.GamerModule;
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.Networking.Requests
{
    public class StageCompleteRequest : BaseRequest
    {
        public StageCompleteRequest()
        {
        }

        public override string Path
        {
            get { return "/stage/complete"; }
        }
    }
}
