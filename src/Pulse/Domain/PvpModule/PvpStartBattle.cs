/*
 * Battle start data read from JSON: session and channel ids, battle type, deck, season and start
 * time. ToString gives a one-line text dump that includes the battle type both as a number and as
 * an enum.
 */
using Newtonsoft.Json;
using BridaFen.Pulse.Domain.BattleModule.Constants;

namespace BridaFen.Pulse.Domain.PvpModule
{
    public class PvpStartBattle : IPvpStartBattle
    {
        [JsonProperty( "sessionId" )]
        public string SessionId { get; set; }
        [JsonProperty( "channelId" )]
        public string ChannelId { get; set; }
        [JsonProperty( "battleType" )]
        public int BattleType { get; set; }

        /// <summary>
        /// A plain cast with no check, so an unknown number becomes an unnamed enum value.
        /// </summary>
        public BattleConstants.BattleType BattleTypeEnum { get { return ( BattleConstants.BattleType ) BattleType; } }

        [JsonProperty( "deckId" )]
        public int DeckId { get; set; }
        [JsonProperty( "seasonId" )]
        public int SeasonId { get; set; }
        [JsonProperty( "startedAt" )]
        public int StartedAt { get; set; }

        public override string ToString()
        {
            return string.Format( "[PvpBattle: SessionId={0}, ChannelId={1}, BattleType={2}, DeckId={3}, SeasonId={4}, StartedAt={5}, BattleTypeEnum={6}]", SessionId, ChannelId, BattleType, DeckId, SeasonId, StartedAt, BattleTypeEnum );
        }
    }
}
