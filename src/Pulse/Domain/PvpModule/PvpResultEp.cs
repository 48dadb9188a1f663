/*
 * JSON payload for a battle's EP change: old and new values, base amount, winner base amount and a
 * float multiplier, each mapped by its key.
 */
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.PvpModule
{
    public class PvpResultEp : IPvpResultEp
    {
        [JsonProperty("old")]
        public int Old { get; set; }
        [JsonProperty("now")]
        public int Now { get; set; }
        [JsonProperty("baseAmount")]
        public int BaseAmount { get; set; }
        [JsonProperty("winnerBaseAmount")]
        public int WinnerBaseAmount { get; set; }
        [JsonProperty("multi")]
        public float Multi { get; set; }
    }
}
