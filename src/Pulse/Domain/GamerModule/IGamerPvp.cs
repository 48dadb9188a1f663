/*
 * PvP record for a gamer: match, win, tier and a deck id, all settable ints.
 */
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.GamerModule
{
    public interface IGamerPvp : IDataModel, IServerDataModel
    {
        int Match { get; set; }
        int Win { get; set; }
        int Tier { get; set; }
        int DeckId { get; set; }
    }
}
