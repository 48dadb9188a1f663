/*
 * Research state: completed item ids as a long array, and in-progress items keyed by long.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

namespace BridaFen.Pulse.Domain.GamerModule
{
    public interface IGamerResearch
    {
        long[] CompleteItems { get; set; }
        
        Dictionary<long, IGamerResearchItem> ProgressingItems { get; set; }
    }
}
