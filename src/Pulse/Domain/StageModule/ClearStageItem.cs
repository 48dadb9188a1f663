/*
 * Pairs an integer reward amount with a float multiplier, both read from JSON.
 */
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.StageModule
{
    public class ClearStageItem : IClearStageItem
    {
        [JsonProperty("amount")]
        public int Amount { get; set; }

        [JsonProperty("multi")]
        public float Multi { get; set; }
    }
}
