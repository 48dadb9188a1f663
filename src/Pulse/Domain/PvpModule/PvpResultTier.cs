/*
 * Old and new tier ids from a battle result, plus the seasonRecord flag, all read from JSON.
 */
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.PvpModule
{
    public class PvpResultTier : IPvpResultTier
    {
        [JsonProperty( "old" )]
        public int Old { get; set; }
        [JsonProperty( "now" )]
        public int Now { get; set; }
        [JsonProperty( "seasonRecord" )]
        public bool SeasonRecord { get; set; }
    }
}
