/*
 * One player's side of a PvP match: a channel id, stats, and either a real gamer id or a bot id
 * from JSON.
 */
namespace BridaFen.Pulse.Domain.PvpModule
{
    using Newtonsoft.Json;

    public class PvpChannel : IPvpChannel
    {
        #region Constructor

        public PvpChannel ()
        {
        }

        /// <summary>
        /// The ints passed in are stored in long properties.
        /// </summary>
        public PvpChannel (string    channelId, int realGamerId, int botId, IPvpChannelStats pvpChannelStats)
        {
            ChannelId   = channelId;
            this.realGamerId = realGamerId;
            this.botId       = botId;
            Stats       = pvpChannelStats;
        }

        #endregion

        #region IPvpChannel

        [JsonProperty ("channelId")] public string ChannelId { get; set; }

        public bool IsBot { get { return (this.botId != 0); } }
        public bool UseLocalizedName { get { return (this.realGamerId == 0); } }

        /// <summary>
        /// A nonzero real gamer id wins. For example, gamerId 0 with botId 42 gives GamerId 42, and
        /// both IsBot and UseLocalizedName are true. With gamerId 1001 and botId 0, the result is
        /// 1001 and both flags are false.
        /// </summary>
        public long GamerId { get { return (this.realGamerId == 0) ? this.botId : this.realGamerId; } }

        [JsonProperty ("gamerId")] protected long realGamerId { get; set; }
        [JsonProperty ("botId")] protected long botId { get; set; }


        public IPvpChannelStats Stats { get; set; }

        [JsonProperty ("stats")]
        protected PvpChannelStats  stats {
            // Uses an "as" cast, so stats of another IPvpChannelStats type serialize as null.
            get { return this.Stats as PvpChannelStats; }
            set { Stats = value; }
        }

        #endregion
    }
}
