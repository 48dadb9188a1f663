/*
 * Holds one settable int, Num, for an owned card back.
 */
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.GamerModule
{
    public interface IGamerCardBack
    {
        int Num { get; set; }
    }
}
