/*
 * Overall PvP match and win counts as two settable ints.
 */
using Newtonsoft.Json;
using UnityEngine;

namespace BridaFen.Pulse.Domain.GamerModule
{
    public interface IGamerPvpTotal
    {
        int Match { get; set; }

        int Win { get; set; }
    }
}
