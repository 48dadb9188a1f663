/*
 * Request type with no fields that only sets Path to "/stage/refresh".
 */
using Newtonsoft.Json;
namespace BridaFen.Pulse.Domain.Networking.Requests
{
    public class StageRefreshRequest : BaseRequest
    {
        public StageRefreshRequest()
        {
        }

        public override string Path { get { return "/stage/refresh"; }}
    }
}
