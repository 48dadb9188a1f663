/*
 * Creates a GamerRefreshRequest for a group name, "DEFAULT" if none is given, and returns it
 * through TryCast as the caller's BaseRequest type.
 */
using BridaFen.Pulse.Domain.Networking.Requests;
using BridaFen.Pulse.Domain.Networking.Responses;

namespace BridaFen.Pulse.Domain.GamerModule.Factories
{
	public class GamerSyncFactory : IGamerSyncFactory
	{
		public GamerSyncFactory()
		{
		}

		public T CreateGamerRefreshRequest<T>(string group = "DEFAULT") where T : BaseRequest 
		{
			var instance = new GamerRefreshRequest(group);
			return instance.TryCast<T>();
		}
	}
}
