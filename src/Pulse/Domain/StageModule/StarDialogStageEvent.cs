/*
 * Payload for the star dialog, holding the star count as one integer read from JSON.
 */
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.StageModule
{
    public class StarDialogStageEvent : IStarDialogStageEvent
    {
        public StarDialogStageEvent()
        {
        }

        [JsonProperty("stars")]
        public int Stars { get; set; }
    }
}
