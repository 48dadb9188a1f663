/*
 * Reward contents naming a character by id with an integer value, read from the JSON charId and
 * value fields.
 */
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.RewardsModule
{
    public class CharacterContents : BaseContents, ICharacterContents
    {
        [JsonProperty("charId")]
        public int CharId { get; set; }

        [JsonProperty("value")]
        public int Value { get; set; }
    }
}
