/*
 * Holds a gamer's daily bonus state as three settable ints: Day, StartAt and LastClaimDay.
 */
using BridaFen.Pulse.Domain.Models;
using Newtonsoft.Json;
using UnityEngine;

namespace BridaFen.Pulse.Domain.GamerModule
{
    public interface IDailyBonus
    {
        int Day { get; set; }

        int StartAt { get; set; }

        int LastClaimDay { get; set; }
    }
}
