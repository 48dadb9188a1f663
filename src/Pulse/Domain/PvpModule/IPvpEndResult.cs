/*
 * Holds the winner and result gamers by string key, with lookups by gamer id.
 */
using System.Collections.Generic;

namespace BridaFen.Pulse.Domain.PvpModule
{
    public interface IPvpEndResult
    {
        string Winner { get; set; }
        Dictionary<string, IPvpResultGamer> Gamers { get; set; }
        bool GetGamerWinResult(long gamerId);
        IPvpResultGamer GetPvpResultGamer(long gamerId);
    }
}
