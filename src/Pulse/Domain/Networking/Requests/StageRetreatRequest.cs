/*
 * Request type with no fields that only sets Path to "/stage/retreat".
 */
using Newtonsoft.Json;
namespace BridaFen.Pulse.Domain.Networking.Requests
{
    public class StageRetreatRequest : BaseRequest
    {
        public StageRetreatRequest()
        {
        }

        public override string Path { get { return "/stage/retreat"; } }
    }
}
