/*
 * Carries a character id and a gold amount, read from the JSON fields "charId" and "gold".
 */
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.CollectionModule.Model
{
    public class CharacterSellResult : ICharacterSellResult
    {
        #region Getters && Setters

        [JsonProperty("charId")]
        public long CharacterId { get; set; }

        [JsonProperty("gold")]
        public int Gold { get; set; }

        #endregion
    }
}
