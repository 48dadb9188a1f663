/*
 * Server data holding an id and persuade entries keyed by long; each entry has its own int id.
 */
using System.Collections.Generic;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.GamerModule
{
    public interface IGamerPersuade : IDataModel, IServerDataModel
    {
        long Id { get; set; }
        
        Dictionary<long, IGamerPersuadeChar> Characters { get; set; }
    }
}
