/*
 * Payload for a cut-in stage event, carrying only its integer cut-in id.
 */
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.StageModule
{
    public class CutinStageEvent : ICutinStageEvent
    {
        [JsonProperty("cutinId")]
        public int CutinId { get; set; }
    }
}
