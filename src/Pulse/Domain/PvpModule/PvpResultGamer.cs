/*
 * Per-gamer battle result read from JSON. Each public interface-typed property has a private
 * concrete-typed twin that carries the JsonProperty, so Newtonsoft builds the concrete class and
 * stores it through the interface. Reading a twin casts back with "as", which yields null if a
 * different implementation was assigned.
 */
using Newtonsoft.Json;
using BridaFen.Pulse.Domain.StageModule;

namespace BridaFen.Pulse.Domain.PvpModule
{
    public class PvpResultGamer : RewardCutinStageEvent, IPvpResultGamer
    {
        //
        // IPvpResultGamer
        //

        public IPvpResultPoint Point { get; set; }

        [JsonProperty( "point" )]
        private PvpResultPoint point { get { return Point as PvpResultPoint; } set { Point = value; } }

        public IPvpResultTier Tier { get; set; }

        [JsonProperty( "tier" )]
        private PvpResultTier tier { get { return Tier as PvpResultTier; } set { Tier = value; } }

        public IClearStageStar Stars { get; set; }

        [JsonProperty( "stars" )]
        private ClearStageStar stars { get { return Stars as ClearStageStar; } set { Stars = value; } }

        /// <summary>
        /// Overrides the Gold declared on RewardCutinStageEvent, so the base type sees the
        /// deserialized value.
        /// </summary>
        public override IClearStageItem Gold { get; set; }

        [JsonProperty( "gold" )]
        private ClearStageItem gold { get { return Gold as ClearStageItem; } set { Gold = value; } }

        public IPvpResultEp Ep { get; set; }

        [JsonProperty( "ep" )]
        private PvpResultEp ep { get { return Ep as PvpResultEp; } set { Ep = value; } }

        /// <summary>
        /// Compares tier ids, so it is true only when the new id is higher. Tier must be set before
        /// reading this.
        /// </summary>
        public bool RankUp { get { return Tier.Now > Tier.Old; } }

    }
}
