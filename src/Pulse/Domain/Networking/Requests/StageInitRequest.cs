/*
 * Request for "/stage/start" carrying stage id, deck id, difficulty and raiding flag in public,
 * writable fields with camelCase JSON keys. The alt-mode subclass adds one more field and reuses
 * this constructor.
 */
using BridaFen.Pulse.Domain.GamerModule;
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.Networking.Requests
{
    public class StageInitRequest : BaseRequest
    {
        [JsonProperty("stageId")]
        public int StageId;

        [JsonProperty("deckId")]
        public int DeckId;

        [JsonProperty("difficulty")]
        public long Difficulty;

        [JsonProperty("raiding")]
        public bool Raiding;

        public StageInitRequest(int stageId, int deckId, long difficulty, bool raiding)
        {
            StageId = stageId;
            Difficulty = difficulty;
            Raiding = raiding;
            DeckId = deckId;
        }

        public override string Path
        {
            get { return "/stage/start"; }
        }
    }
}
