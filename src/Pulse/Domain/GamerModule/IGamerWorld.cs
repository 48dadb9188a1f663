/*
 * Progress item tied to a world through a settable WorldId and a read-only resolved IWorld.
 */
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.GamerModule {
    public interface IGamerWorld : IGamerProgressItem {
        long WorldId { get; set; }

        IWorld World { get; }
    }
}
