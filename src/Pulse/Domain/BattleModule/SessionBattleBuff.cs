/*
 * Holds one buff on a character during a battle: its id, the turns left and its value, all read
 * from JSON.
 */
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.BattleModule
{
    //////////////////////////////////////////////////////
    // バトルにおける怪獣のバフ情報データ               //
    //////////////////////////////////////////////////////
    public class SessionBattleBuff : ISessionBattleBuff
    {
        public SessionBattleBuff()
        {
        }

        [JsonProperty("buffId")]
        public int buffId { get; set; }

        /// <summary>
        /// Kept as a float, so fractional turn counts pass through unchanged.
        /// </summary>
        [JsonProperty("turnsRemaining")]
        public float turnsRemaining { get; set; }

        [JsonProperty("value")]
        public float value { get; set; }

        public string GetIconPath()
        {
            return "icn_" + "";
        }

    }
}
