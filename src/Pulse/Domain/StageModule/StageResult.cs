/*
 * Gives the result of a stage run as flat JSON fields. These are the stage, region and world ids,
 * the XP, the gold as ItemContents and the alternate mode id. Flags record whether the stage was
 * cleared and whether the stage, region or world was cleared for the first time.
 */
using BridaFen.Pulse.Domain.RewardsModule;
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.StageModule
{
    public class StageResult
    {
        [JsonProperty("stageId")]
        public int StageId
        {
            get;
            set;
        }

        [JsonProperty("regionId")]
        public int RegionId
        {
            get;
            set;
        }

        [JsonProperty("worldId")]
        public int WorldId
        {
            get;
            set;
        }

        [JsonProperty("xp")]
        public int Xp
        {
            get;
            set;
        }

        /// <summary>
        /// Unlike ClearStageResult, this class has no region or world cleared flags, only their
        /// first-clear flags.
        /// </summary>
        [JsonProperty("stageCleared")]
        public bool StageCleared
        {
            get;
            set;
        }

        [JsonProperty("stageFirstClear")]
        public bool StageFirstClear
        {
            get;
            set;
        }

        [JsonProperty("regionFirstClear")]
        public bool RegionFirstClear
        {
            get;
            set;
        }

        [JsonProperty("worldFirstClear")]
        public bool WorldFirstClear
        {
            get;
            set;
        }

        /// <summary>
        /// Gold uses the rewards module's ItemContents type, not the IClearStageItem that
        /// ClearStageEvent uses.
        /// </summary>
        [JsonProperty("gold")]
        public ItemContents Gold
        {
            get;
            set;
        }

        [JsonProperty("altModeId")]
        public int AltModeId
        {
            get;
            set;
        }
    }
}
