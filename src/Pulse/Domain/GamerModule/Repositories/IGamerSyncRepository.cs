/*
 * Repository for gamer sync state: it saves raw sync data of any type into an IGamerSync, reads
 * the current one, refreshes from the server through callbacks, and raises an update event.
 */
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Responses;
using System;

namespace BridaFen.Pulse.Domain.GamerModule.Repositories {
    /// <summary>
    /// This is a distinct type from the same-named delegate in the Services namespace, so a handler
    /// must be re-wrapped to move between them.
    /// </summary>
    public delegate void GamerSyncUpdatedDelegate(IGamerSync gamerSync);

    public interface IGamerSyncRepository {
        event GamerSyncUpdatedDelegate GamerSyncUpdated;

        IGamerSync SaveGamerSync<T>(T gamerSyncData);

        IGamerSync GetCurrentGamerSync();

        void Refresh<T>(Action<T> successCallback, Action<IErrors> errorCallback) where T : BaseResponse, new();
    }
}
