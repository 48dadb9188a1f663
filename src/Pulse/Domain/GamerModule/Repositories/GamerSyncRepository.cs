namespace BridaFen.Pulse.Domain.GamerModule.Repositories
{
	using System;
    using Services;
    using Factories;
    using Networking.Requests;
    using Networking.Responses;
    using Repositories;
    using BridaFen.Pulse.Domain.MasterDataModule.Services;
	using BridaFen.Pulse.Domain.Models;
	using BridaFen.Pulse.Domain.Network.Services;
	using BridaFen.Pulse.Domain.Networking.Requests;
	using BridaFen.Pulse.Domain.Networking.Responses;


    /// <summary>
    /// In charge of making calls to retrieve and update information about the Gamer Sync model.
    /// </summary>
    public class GamerSyncRepository : IGamerSyncRepository
    {
		/// <summary>
		/// Field names mix prefixed and unprefixed styles; all three are set only in the
		/// constructor.
		/// </summary>
		IGamerSyncFactory gamerSyncFactory;
		IServerCommunicationService _serverCommunicationService;
        IDataModelService _dataModelService;

		/// <summary>
        /// Initializes a new instance of the <see cref="GamerSyncRepository"/> class.
        /// </summary>
        /// <param name="gamerSyncFactory">IGamerSync Factory used to construct IGamerSync objects.</param>
        /// <param name="serverCommunicationService">IServerCommunication service used to make calls to the server.</param>
        public GamerSyncRepository(IGamerSyncFactory gamerSyncFactory, IServerCommunicationService serverCommunicationService, IDataModelService dataModelService)
		{
			this.gamerSyncFactory = gamerSyncFactory;
			this._serverCommunicationService = serverCommunicationService;
            this._dataModelService = dataModelService;
		}

        /// <summary>
        /// Event that is triggered when the current Gamer Sync model is updated.
        /// </summary>
		public event GamerSyncUpdatedDelegate GamerSyncUpdated;

        /// <summary>
        /// Save the gamer's sync data obtained in a server response to local memory.
        /// </summary>
        /// <param name="gamerSyncData">Gamer response data received from the server</param>
        /// <typeparam name="T">Type of gamer response received from the server</typeparam>
        /// <returns>Returns the resulting gamer sync model saved to local memory.</returns>
		public IGamerSync SaveGamerSync<T>(T gamerSyncData)
        {
			// Only a LoginResponse carries GamerSync here; any other T makes loginResponse null
			// and the next line throws.
			var loginResponse = gamerSyncData as LoginResponse;
			_dataModelService.SetServerDataModel<IGamerSync>(loginResponse.GamerSync);

			var gamerSync = GetCurrentGamerSync();
			// Listeners are told after the model is stored, so they read the new state through
			// GetCurrentGamerSync.
			DispatchGamerSyncUpdated(gamerSync);
			return gamerSync;
        }

        /// <summary>
        /// Retrives the current gamer sync model.
        /// </summary>
        /// <returns>Returns the current game sync</returns>
		public IGamerSync GetCurrentGamerSync()
		{
			return _dataModelService.GetServerDataModel<IGamerSync>();
		}

        /// <summary>
        /// Calls the server to refresh a gamer sync model.
        /// </summary>
        /// <param name="successCallback">Delegate that's executed if the server returns a successful response.</param>
        /// <param name="errorCallback">Delegate that's executed if the server returns an error response.</param>
        /// <typeparam name="T">Type of server response deriving from BaseResponse.</typeparam>
        public void Refresh<T>(Action<T> successCallback, Action<IErrors> errorCallback) where T: BaseResponse, new()
		{
			var gamerSyncRefreshRequest = gamerSyncFactory.CreateGamerRefreshRequest<GamerRefreshRequest>("DEFAULT");
			// Added after the caller's callback, so the caller's handler runs first; the event
			// reads whatever the data model service holds by then.
			successCallback += (r) => DispatchGamerSyncUpdated(GetCurrentGamerSync());
			_serverCommunicationService.SupernovaPostRequest<T>(gamerSyncRefreshRequest, successCallback, errorCallback);
		}

		private void DispatchGamerSyncUpdated(IGamerSync gamerSync)
		{
			// Null check skips dispatch when nobody has subscribed, since raising a null event
			// would throw.
			if (GamerSyncUpdated != null)
			{
				GamerSyncUpdated(gamerSync);
			}
		}
    }
}
