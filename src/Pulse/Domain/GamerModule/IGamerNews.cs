/*
 * Read-only pairing of a news model with a read flag.
 */
using BridaFen.Pulse.Domain.Models;
using Newtonsoft.Json;
using UnityEngine;

namespace BridaFen.Pulse.Domain.GamerModule
{
    public interface IGamerNews
    {
        INews NewsModel { get; }

        bool Read { get; }
    }
}
