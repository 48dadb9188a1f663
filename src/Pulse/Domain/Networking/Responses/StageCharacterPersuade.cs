/*
 * Holds one persuasion outcome in a stage: the success flag, the character id, the maximum
 * friendliness, the progress before and after, and an optional add-character result.
 */
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.Networking.Responses
{
    public class StageCharacterPersuade : IStageCharacterPersuade
    {
        public StageCharacterPersuade()
        {

        }

        [JsonProperty("success")]
        public bool Success { get; set; }

        [JsonProperty("charId")]
        public long CharacterId { get; set; }

        [JsonProperty("maxFriendliness")]
        public float MaxFriendliness { get; set; }

        [JsonProperty("before")]
        public float ProgressBefore { get; set; }

        [JsonProperty("after")]
        public float ProgressAfter { get; set; }

        public IAddCharacterResponse AddCharacterResult { get; set; }

        /// <summary>
        /// This public property is the JSON path for "addCharaResult"; reading it yields null if
        /// AddCharacterResult is not an AddCharacterResponse.
        /// </summary>
        [JsonProperty("addCharaResult")]
        public AddCharacterResponse addCharacterResult{
            get { return AddCharacterResult as AddCharacterResponse; }
            set { AddCharacterResult = value; }
        }
    }
}
