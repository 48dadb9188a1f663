/*
 * Live PvP session state read from JSON: turn, battle type, season, skirmish, tier, a sudden-death
 * flag, and channels keyed by string. Channels are exposed through the interface type. A private
 * concrete-typed dictionary carries the JSON mapping and converts in both directions with
 * CastToDictionary. GetEnemyChannel finds the channel that does not belong to the given gamer.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using BridaFen.Pulse.Domain.BattleModule.Constants;

namespace BridaFen.Pulse.Domain.PvpModule
{
    public class PvpSession : IPvpSession
    {
        [JsonProperty( "turn" )]
        public int Turn { get; set; }
        [JsonProperty( "battleType" )]
        public int BattleType { get; set; }

        /// <summary>
        /// A plain cast with no check, so an unknown number becomes an unnamed enum value.
        /// </summary>
        public BattleConstants.BattleType BattleTypeEnum { get { return ( BattleConstants.BattleType ) BattleType; } }

        [JsonProperty( "seasonId" )]
        public int SeasonId { get; set; }
        [JsonProperty( "skirmish" )]
        public int Skirmish { get; set; }
        [JsonProperty( "tierId" )]
        public int TierId { get; set; }
        [JsonProperty( "suddenDeath" )]
        public int SuddenDeath { get; set; }

        /// <summary>
        /// Any nonzero value counts as sudden death.
        /// </summary>
        public bool IsSuddenDeath { get { return SuddenDeath != 0; } }

        public Dictionary<string, IPvpChannel> Channels { get; set; }

        [JsonProperty( "channels" )]
        private Dictionary<string, PvpChannel> channels
        {
            get { return Channels.CastToDictionary<string, PvpChannel, string, IPvpChannel>(); }
            set { Channels = value.CastToDictionary<string, IPvpChannel, string, PvpChannel>(); }
        }

        /// <summary>
        /// Returns the first channel whose GamerId differs from the given one. With two channels
        /// that is the other player; with more, dictionary enumeration order decides which is
        /// returned. If the dictionary is empty or every channel matches, it returns null.
        /// </summary>
        public IPvpChannel GetEnemyChannel( long gamerId )
        {
            foreach ( IPvpChannel p in Channels.Values )
            {
                if ( p.GamerId != gamerId )
                    return p;
            }

            return null;
        }
    }
}
