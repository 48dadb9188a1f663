/*
 * Sync response listing moves under "swapped", reusing RuneEquipped entries.
 */
using Newtonsoft.Json;
namespace BridaFen.Pulse.Domain.Networking.Responses
{
    public class RuneSwapResponse : SyncResponse
    {
        [JsonProperty("swapped")]
        public RuneEquipped[] swapped;

        public RuneSwapResponse()
        {
        }
    }
}
