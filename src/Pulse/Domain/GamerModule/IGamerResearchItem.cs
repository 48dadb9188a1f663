/*
 * One research in progress: a float saved progression, an int timestamp, an assigned character id
 * and a read-only completion DateTime.
 */
using System;
using Newtonsoft.Json;
using UnityEngine;

namespace BridaFen.Pulse.Domain.GamerModule
{
    public interface IGamerResearchItem
    {
        float SavedProgression { get; set; }

        int Timestamp { get; set; }

        long AssignedCharacter { get; set; }

        DateTime CompleteTime { get; }
    }
}
