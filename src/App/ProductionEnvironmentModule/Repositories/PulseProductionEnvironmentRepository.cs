/*
 * Supplies the production file URL and the client version from AppConfig, and switches the app
 * over to a new server URL.
 */
using BridaFen.Infrastructure.ProductionEnvironmentModule.Repositories;
using BridaFen.Pulse.App.Config;
using BridaFen.Pulse.Domain.Network.Services;

namespace BridaFen.App.ProductionEnvironmentModule.Repositories
{
	public class PulseProductionEnvironmentRepository : IProductionEnvironmentRepository
	{
		private IServerCommunicationService _serverCommunicationService;

		public PulseProductionEnvironmentRepository( IServerCommunicationService serverCommunicationService )
		{
			this._serverCommunicationService = serverCommunicationService;
		}

		public string GetProductionFileURL()
		{
			return AppConfig.ProductionServerFileURL;
		}

		public string GetClientVersion()
		{
			return AppConfig.clientVersion;
		}

		/// <summary>
		/// The order matters: the URL is first written into the current server configuration, and
		/// that configuration's environment type is then made current. Only after both changes are
		/// the communication service's configs reset.
		/// </summary>
		public void SetProductionURL( string serverUrl )
		{
			ServerConfiguration servConfig = AppConfig.GetCurrentServerConfiguration();
			servConfig.SetServerURL( serverUrl );
			AppConfig.SetCurrentServerType( servConfig.EnvironmentType );
			this._serverCommunicationService.ResetConfigs();
		}
	}
}
