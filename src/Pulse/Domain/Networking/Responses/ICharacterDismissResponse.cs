/*
 * Holds the sell results returned when characters are dismissed.
 */
using BridaFen.Pulse.Domain.CollectionModule.Model;

namespace BridaFen.Pulse.Domain.Networking.Responses
{
    public interface ICharacterDismissResponse
    {
        ICharacterSellResult[] CharacterSellResults { get; set; }
    }
}
