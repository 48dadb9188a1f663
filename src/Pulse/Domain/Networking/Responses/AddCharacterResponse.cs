/*
 * Holds the deserialized result of adding a character: the raw type string, the character id and a
 * value, plus a ResultType derived from the type string.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.Networking.Responses
{
    public class AddCharacterResponse : IAddCharacterResponse
    {
        public AddCharacterResponse()
        {

        }

        private Dictionary<string, ResultType> resultTypes = new Dictionary<string, ResultType> {
            { "fusion", ResultType.FUSED },
            { "add", ResultType.ADDED }
        };

        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("charId")]
        public long CharacterId { get; set; }

        [JsonProperty("value")]
        public int Value { get; set; }

        public ResultType CharacterResultType
        {
            get {
                ResultType result;
                // Maps "fusion" to FUSED and "add" to ADDED, and any other string gives NONE. A
                // null Type makes TryGetValue throw ArgumentNullException instead of returning
                // NONE.
                if(resultTypes.TryGetValue(Type, out result)) {
                    return result;
                }
                return ResultType.NONE;
            }
        }
    }
}
