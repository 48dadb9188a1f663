/*
 * Request for "/research/complete" carrying one research id in a public, writable field serialized
 * as "researchId".
 */
using Newtonsoft.Json;
namespace BridaFen.Pulse.Domain.Networking.Requests
{
    public class ResearchCompleteRequest : BaseRequest
    {
        [JsonProperty("researchId")]
        public long researchId;

        public override string Path { get { return "/research/complete"; } }


        public ResearchCompleteRequest(long researchId)
        {
            this.researchId = researchId;
        }
    }
}
