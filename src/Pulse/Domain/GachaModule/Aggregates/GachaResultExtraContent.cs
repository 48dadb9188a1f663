/*
 * JSON-mapped extra content attached to a gacha result, carrying a character id and a first-time
 * flag on top of BaseContents.
 */
using BridaFen.Pulse.Domain.GachaModule.Interfaces;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.RewardsModule;
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.GachaModule.Aggregates
{
    public class GachaResultExtraContent : BaseContents, IGachaResultExtraContent
    {
        public GachaResultExtraContent()
        {
        }

        /// <summary>
        /// When a key is absent from the JSON, deserialization leaves CharId at 0 and FirstTime at
        /// false.
        /// </summary>
        [JsonProperty("charId", NullValueHandling = NullValueHandling.Ignore)]
        public long CharId { get; set; }

        [JsonProperty("firstTime", NullValueHandling = NullValueHandling.Ignore)]
        public bool FirstTime { get; set; }
    }
}
