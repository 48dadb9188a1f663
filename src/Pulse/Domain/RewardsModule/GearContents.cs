/*
 * Reward contents for a piece of gear, holding its uuid and gear id as integers from JSON.
 */
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.RewardsModule
{
    public class GearContents : BaseContents, IGearContents
    {
        [JsonProperty("uuid")]
        public int Uuid { get; set; }

        [JsonProperty("gearId")]
        public int GearId { get; set; }
    }
}
