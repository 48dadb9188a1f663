/*
 * Stage completion response whose persuasion results sit in the interface array
 * PersuadeCharacters, filled through a private property under key "persuade" that converts with
 * CastToArray.
 */
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.Networking.Responses
{
    public class StageCompleteResponse : DataModelResponse, IStageCompleteResponse
    {

        public StageCompleteResponse()
        {
        }

        public IStageCharacterPersuade[] PersuadeCharacters { get; set; }

        [JsonProperty("persuade")]
        private StageCharacterPersuade[] persuadeCharacters{
            get { return PersuadeCharacters.CastToArray<StageCharacterPersuade, IStageCharacterPersuade>(); }
            set { PersuadeCharacters = value.CastToArray<IStageCharacterPersuade, StageCharacterPersuade>(); }
        }
    }
}
