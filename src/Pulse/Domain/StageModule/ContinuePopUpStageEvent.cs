/*
 * Payload for the continue pop-up, listing the captured ids as longs.
 */
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.StageModule
{
    public class ContinuePopUpStageEvent : IContinuePopUpStageEvent
    {
        [JsonProperty("captured")]
        public long[] Captured { get; set; }
    }
}
