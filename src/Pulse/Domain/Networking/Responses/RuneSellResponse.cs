/*
 * Response with an int array under "ids" and a gold amount under "gold".
 */
using Newtonsoft.Json;
namespace BridaFen.Pulse.Domain.Networking.Responses
{
    public class RuneSellResponse : BaseResponse, IRuneSellResponse
    {
        public RuneSellResponse()
        {

        }

        [JsonProperty("ids")]
        public int[] RuneIds { get; set; }

        [JsonProperty("gold")]
        public int Gold { get; set; }
    }
}
