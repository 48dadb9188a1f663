/*
 * Server-backed model that is updated in place through Sync with a GamerSync, and exposes a
 * read-only GiftCount.
 */
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.GamerModule {
    public interface IGamerSync: IDataModel, IServerDataModel {
        int GiftCount { get; }

        void Sync(GamerSync sync);
    }
}
