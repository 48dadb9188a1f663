/*
 * PvP streak counters: Win, Lose and Live, all settable ints.
 */
using UnityEngine;
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.GamerModule
{
    public interface IGamerPvpStreak
    {
        int Win { get; set; }

        int Lose { get; set; }

        int Live { get; set; }
    }
}
