/*
 * Holds a battle capture result read from JSON; the "charId" string is parsed into the numeric
 * CharId, next to a success flag.
 */
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.BattleModule
{
    public class BattleCapture : IBattleCapture
    {
        public BattleCapture()
        {
        }

        public long CharId { get; set; }

        [JsonProperty("charId")]
        protected string charId
        {
            get{ return CharId.ToString(); }
            set
            {
                long parsedCharId;
                // A value that does not parse as a long is ignored, so CharId keeps its previous
                // value (0 on a new instance).
                if (long.TryParse(value, out parsedCharId))
                {
                    CharId = parsedCharId;
                }
            }
        }

        [JsonProperty("success")]
        public bool Success { get; set; }
    }
}
