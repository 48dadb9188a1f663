/*
 * Star figures from a stage clear: the stars earned and a growth value, both read from JSON.
 */
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.StageModule
{
    public class ClearStageStar : IClearStageStar
    {
        [JsonProperty("earned")]
        public int Earned { get; set; }

        [JsonProperty("growth")]
        public int Growth { get; set; }
    }
}
