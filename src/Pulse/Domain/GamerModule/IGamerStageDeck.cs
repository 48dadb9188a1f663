/*
 * Describes a deck split into hand, pile and graveyard int arrays, with read-only derived views
 * and a hand-index lookup by battle character id.
 */
using System.Collections.Generic;

namespace BridaFen.Pulse.Domain.GamerModule {
    public interface IGamerStageDeck {
        int[] HandCards { get; set; }

        int[] PileCards { get; set; }

        int[] GraveyardCards { get; set; }

        int[] HandCardsAlive { get; }

        List<int> AllCards { get; }

        int GetCardHandIndexByCharId(int battleCharacterId);

        string ToString();
    }
}
