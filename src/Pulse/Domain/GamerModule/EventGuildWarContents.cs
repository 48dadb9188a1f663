/*
 * Guild war settings for one event, read from JSON fields such as winEpMult, battleEnergyCost and
 * minGuildSize. Event builds it from its contents when Type is "GW". Win and lose each carry an EP
 * multiplier and a reward structure id. The remaining integers set participation minimums, an EP
 * threshold bonus and a warning countdown. Values are stored as received, with no range checks
 * here.
 */
using Newtonsoft.Json;

using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.GamerModule
{
    public class EventGuildWarContents : ServerDataModel, IEventGuildWarContents
    {
        public EventGuildWarContents()
        {
        }

        #region IEventGuildWarContents implementation
        [JsonProperty("eventId")]
        public long EventId { get; set; }

        [JsonProperty("winEpMult")]
        public double WinEpMult { get; set; }

        [JsonProperty("winWarRewardStructureId")]
        public long WinWarRewardStructureId { get; set; }

        [JsonProperty("loseEpMult")]
        public double LoseEpMult { get; set; }

        [JsonProperty("loseWarRewardStructureId")]
        public long LoseWarRewardStructureId { get; set; }

        [JsonProperty("battleEnergyCost")]
        public int BattleEnergyCost { get; set; }

        [JsonProperty("minGuildSize")]
        public int MinGuildSize { get; set; }

        [JsonProperty("minActiveMembers")]
        public int MinActiveMembers { get; set; }

        [JsonProperty("minGuildPlays")]
        public int MinGuildPlays { get; set; }

        [JsonProperty("minSoloPlays")]
        public int MinSoloPlays { get; set; }

        [JsonProperty("epThreshold")]
        public int EpThreshold { get; set; }

        [JsonProperty("epThresholdBonus")]
        public int EpThresholdBonus { get; set; }

        [JsonProperty("warningCountdownTimer")]
        public int WarningCountdownTimer { get; set; }
        #endregion
    }
}
