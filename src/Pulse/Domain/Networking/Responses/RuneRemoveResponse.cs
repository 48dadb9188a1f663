/*
 * Sync response listing entries under "unequipped", each with a uuid and a from value; unlike the
 * equip entry, it has no "to".
 */
using Newtonsoft.Json;
namespace BridaFen.Pulse.Domain.Networking.Responses
{
    public class RuneRemoveResponse : SyncResponse
    {
        [JsonProperty("unequipped")]
        public RuneRemoved[] unequipped;

        public RuneRemoveResponse()
        {
        }
    }

    public class RuneRemoved
    {
        public RuneRemoved()
        {
        }

        [JsonProperty("uuid")]
        public int UUID { get; set; }

        [JsonProperty("from")]
        public long from { get; set; }
    }
}
