/*
 * Records which stage, region and world a clear belongs to. For each of those three levels it also
 * records whether that level is now cleared and whether this was its first clear. Ids are long
 * here, while StageResult holds the same ids as int.
 */
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.StageModule
{
    public class ClearStageResult : IClearStageResult
    {
        [JsonProperty("stageId")]
        public long StageId { get; set; }

        [JsonProperty("regionId")]
        public long RegionId { get; set; }

        [JsonProperty("worldId")]
        public long WorldId { get; set; }

        [JsonProperty("stageCleared")]
        public bool StageCleared { get; set; }

        [JsonProperty("stageFirstClear")]
        public bool StageFirstClear { get; set; }

        [JsonProperty("regionCleared")]
        public bool RegionCleared { get; set; }

        [JsonProperty("regionFirstClear")]
        public bool RegionFirstClear { get; set; }

        [JsonProperty("worldCleared")]
        public bool WorldCleared { get; set; }

        [JsonProperty("worldFirstClear")]
        public bool WorldFirstClear { get; set; }
    }
}
