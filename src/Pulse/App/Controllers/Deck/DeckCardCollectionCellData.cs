/*
 * Minimal ICharacterProfileComparable that carries only a character profile.
 */
using BridaFen.Pulse.Domain.GamerModule;

namespace BridaFen.Pulse.App.Controllers.Deck
{
    public class DeckCardCollectionCellData : ICharacterProfileComparable
    {
        public ICharacterProfileStats Character { get; set; }
    }
}
