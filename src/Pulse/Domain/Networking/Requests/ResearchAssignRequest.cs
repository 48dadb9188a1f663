/*
 * Request for "/research/assign" pairing a research id with a character id, stored in public
 * fields that serialize as "researchId" and "charId".
 */
using Newtonsoft.Json;
namespace BridaFen.Pulse.Domain.Networking.Requests
{
    public class ResearchAssignRequest : BaseRequest
    {
        [JsonProperty("researchId")]
        public long researchId;

        [JsonProperty("charId")]
        public long charId;

        public override string Path { get { return "/research/assign"; } }


        public ResearchAssignRequest(long researchId, long charId)
        {
            this.researchId = researchId;
            this.charId = charId;
        }
    }
}
