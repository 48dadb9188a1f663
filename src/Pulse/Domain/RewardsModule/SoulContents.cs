/*
 * Reward contents for a soul, holding its uuid and soul id as integers from JSON.
 */
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.RewardsModule
{
    public class SoulContents : BaseContents, ISoulContents
    {
        [JsonProperty("uuid")]
        public int Uuid { get; set; }

        [JsonProperty("soulId")]
        public int SoulId { get; set; }
    }
}
