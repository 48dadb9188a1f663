/*
 * End-of-season result read from JSON: the season, the tier held, points and bonus. It extends
 * RewardCutinStageEvent and adds no behavior of its own.
 */
using Newtonsoft.Json;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.StageModule;

namespace BridaFen.Pulse.Domain.PvpModule
{
    public class PvpSeasonResult : RewardCutinStageEvent, IPvpSeasonResult
    {
        [JsonProperty( "seasonId" )]
        public int SeasonId { get; set; }
        [JsonProperty( "tierId" )]
        public int TierId { get; set; }
        [JsonProperty( "point" )]
        public int Point { get; set; }
        [JsonProperty( "bonus" )]
        public int Bonus { get; set; }
    }
}
