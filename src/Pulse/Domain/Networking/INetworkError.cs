using System.Net;

namespace BridaFen.Pulse.Domain.Networking
{
	/// <summary>
	/// An error from a request, answered by the server or made on the client.
	/// </summary>
	public interface INetworkError
	{
		HttpStatusCode StatusCode { get; }
		int DataVersion { get; }
	}
}
