/*
 * Request for "/research/remove" with one research id in a public, writable field serialized as
 * "researchId".
 */
using Newtonsoft.Json;
namespace BridaFen.Pulse.Domain.Networking.Requests
{
    public class ResearchRemoveRequest : BaseRequest
    {
        [JsonProperty("researchId")]
        public long researchId;

        public override string Path { get { return "/research/remove"; } }

        public ResearchRemoveRequest(long researchId)
        {
            this.researchId = researchId;
        }
    }
}
