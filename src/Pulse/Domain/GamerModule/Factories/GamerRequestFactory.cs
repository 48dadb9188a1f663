/*
 * Creates a GamerVisitRequest for a page type and an optional count, then passes it through
 * TryCast to return it as the BaseRequest type the caller asks for.
 */
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.Networking.Requests;

namespace BridaFen.Pulse.Domain.GamerModule.Factories
{
	public class GamerRequestFactory : IGamerRequestFactory
	{
		public GamerRequestFactory()
		{
		}

		public T CreateGamerVisitRequest<T>(GamerConstants.PageVisitType pageType, long? count = null)
			where T : BaseRequest
		{
			var instance = new GamerVisitRequest(pageType, count);
			return instance.TryCast<T>();
		}
	}
}
