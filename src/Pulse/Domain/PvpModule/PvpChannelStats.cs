/*
 * Per-player PvP figures read from JSON: nickname, streak, points, leader character id, guild name
 * and guild icon id. The JSON field "leaderCharId" fills LeaderId, and "guildIcon" fills
 * GuildIconId.
 */
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.PvpModule
{
    public class PvpChannelStats : IPvpChannelStats
    {
        #region Constructor

        public PvpChannelStats ()
        {
        }

        #endregion
        #region IPvpChannelStats

        [JsonProperty ("nickname")]  public string      Nickname      { get; set; }
        [JsonProperty ("streak")]    public int         Streak        { get; set; }
        [JsonProperty ("point")]     public int         Point         { get; set; }
        [JsonProperty ("leaderCharId")] public long     LeaderId      { get; set; }
        [JsonProperty ("guildName")] public string      GuildName     { get; set; }
        [JsonProperty ("guildIcon")] public long        GuildIconId   { get; set; }
        #endregion
    }
}
