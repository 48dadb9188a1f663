namespace BridaFen.Pulse.Domain.GamerModule.Services
{
    using System;
    using BridaFen.Pulse.Domain.GamerModule.Repositories;
    using Models;
    using BridaFen.Pulse.Domain.Models;
    using BridaFen.Pulse.Domain.GamerModule;
    using BridaFen.Pulse.Domain.Networking.Responses;

    /// <summary>
    /// In charge of retrieving information and calling server API's regarding gamer sync
    /// </summary>
    public class GamerSyncService : IGamerSyncService
    {
        private IGamerSyncRepository _gamerSyncRepository;

        /// <summary>
        /// Initializes a new instance of the <see cref="GamerSyncService"/> class.
        /// </summary>
        public GamerSyncService(IGamerSyncRepository gamerSyncRepository)
        {
            this._gamerSyncRepository = gamerSyncRepository;
            // Forwards repository updates to this service's own event; the subscription is never
            // removed, so the repository keeps this service alive.
            this._gamerSyncRepository.GamerSyncUpdated += HandleGamerSyncUpdated;
        }

        /// <summary>
        /// Occurs when the current Gamer sync is updated.
        /// </summary>
        public event GamerSyncUpdatedDelegate GamerSyncUpdated;

        /// <summary>
        /// Save the gamer's sync data obtained in a server response to local memory.
        /// </summary>
        /// <returns>Returns the resulting gamer sync model saved to local memory.</returns>
        /// <param name="gamerSyncData">Gamer sync data.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public IGamerSync SaveGamerSync<T>(T gamerSyncData)
        {
            var gamerSync = this._gamerSyncRepository.SaveGamerSync(gamerSyncData);

            return gamerSync;
        }

        /// <summary>
        /// Gets the gamer sync.
        /// </summary>
        /// <returns>The gamer sync.</returns>
        public IGamerSync GetCurrentGamerSync()
        {
            return this._gamerSyncRepository.GetCurrentGamerSync();
        }

        /// <summary>
        /// Refresh the gamer's sync model by calling on the server API.
        /// </summary>
        /// <param name="successCallback">Success callback.</param>
        /// <param name="errorCallback">Error callback.</param>
        /// <typeparam name="T">Expects an IBaseResponse server response</typeparam>
        public void Refresh<T>(Action<T> successCallback, Action<IErrors> errorCallback) where T: BaseResponse, new()
        {
            this._gamerSyncRepository.Refresh<T>(successCallback, errorCallback);
        }

        private void HandleGamerSyncUpdated(IGamerSync gamerSync)
        {
            // Skipped when nobody has subscribed, since raising a null event would throw.
            if (this.GamerSyncUpdated != null)
            {
                this.GamerSyncUpdated(gamerSync);
            }
        }
    }
}
