/*
 * Service-layer mirror of IGamerSyncRepository: save, read current, server refresh with success
 * and error callbacks, and an update event.
 */
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Responses;
using System;

namespace BridaFen.Pulse.Domain.GamerModule.Services {
    /// <summary>
    /// This is a separate delegate type from the repository's, despite the identical name and
    /// signature.
    /// </summary>
    public delegate void GamerSyncUpdatedDelegate(IGamerSync gamerSync);

    public interface IGamerSyncService {
        event GamerSyncUpdatedDelegate GamerSyncUpdated;

        IGamerSync SaveGamerSync<T>(T gamerSyncData);

        IGamerSync GetCurrentGamerSync();

        void Refresh<T>(Action<T> successCallback, Action<IErrors> errorCallback) where T : BaseResponse, new();
    }
}
