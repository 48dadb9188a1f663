/*
 * Extends the stage start request with an alt-mode int under JSON key "stage_alt_mode", keeping
 * the base fields and the Path "/stage/start".
 */
using BridaFen.Pulse.Domain.GamerModule;
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.Networking.Requests
{
    public class StageInitRequestWithAltMode : StageInitRequest
    {
        [JsonProperty("stage_alt_mode")]
        public int StageAltMode;

        public StageInitRequestWithAltMode(int stageId, int deckId, long difficulty, bool raiding, int stageAltMode) : base(stageId, deckId, difficulty, raiding)
        {
            StageAltMode = stageAltMode;
        }
    }
}
