/*
 * Region progress entry: it inherits the progress status and adds a region id with its region
 * model.
 */
using Newtonsoft.Json;
using BridaFen.Pulse.Domain.Models;
using UnityEngine;

namespace BridaFen.Pulse.Domain.GamerModule
{
    public interface IGamerRegion : IGamerProgressItem
    {
        long RegionId { get; set; }
        IRegion Region { get; }
    }
}
