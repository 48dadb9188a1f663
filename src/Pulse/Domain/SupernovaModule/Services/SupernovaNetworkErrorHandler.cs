using System.Net;
using BridaFen.EvreRix;
using BridaFen.Pulse.Domain.Networking;
using BridaFen.Supernova.Client;
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.SupernovaModule.Services
{
	/// <summary>
	/// Error handler of the game server's client. A typed response always reaches the service's
	/// own response callback, which turns a failed status or an unreachable server into an error
	/// it can retry; an untyped response that failed is reported through the service here.
	/// </summary>
	class SupernovaNetworkErrorHandler : EvreRixErrorHandler
	{
		private readonly SupernovaService _supernovaService;

		public SupernovaNetworkErrorHandler(SupernovaService supernovaService)
		{
			_supernovaService = supernovaService;
		}

		public bool CheckError<T>(TypedRestResponse<T> restResponse)
		{
			return false;
		}

		public bool CheckError(RestResponse restResponse)
		{
			if (restResponse.StatusCode == 200)
			{
				return false;
			}

			SupernovaError error = null;
			var body = restResponse.Body as string;
			if (!string.IsNullOrEmpty(body))
			{
				try
				{
					error = JsonConvert.DeserializeObject<SupernovaError>(body);
				}
				catch (JsonException)
				{
				}
			}
			if (error == null)
			{
				error = new SupernovaError();
				error.Message = restResponse.Exception != null ? restResponse.Exception.Message : restResponse.StatusDescription;
			}
			error.StatusCode = (HttpStatusCode)restResponse.StatusCode;
			_supernovaService.ExecuteError(restResponse, new NetworkError(error), true);
			return true;
		}
	}
}
