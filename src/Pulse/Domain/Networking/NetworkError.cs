using System;
using System.Net;
using BridaFen.Supernova.Client;

namespace BridaFen.Pulse.Domain.Networking
{
	/// <summary>
	/// Exposes a SupernovaError through INetworkError. Every property reads from the wrapped error
	/// each time, so a null error throws on first access.
	/// </summary>
	public class NetworkError : INetworkError
	{

		private SupernovaError supernovaError;

		public NetworkError (SupernovaError supernovaError)
		{
			this.supernovaError = supernovaError;
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="NetworkError"/> is success.
		/// </summary>
		/// <value><c>true</c> if success; otherwise, <c>false</c>.</value>
		public bool Success {  get { return supernovaError.Success; } }

		/// <summary>
		/// Gets the name.
		/// </summary>
		/// <value>The name.</value>
		public string Name { get { return supernovaError.Name; } }

		/// <summary>
		/// Gets the severity.
		/// </summary>
		/// <value>The severity.</value>
		public string Severity { get { return supernovaError.Severity; } }

		/// <summary>
		/// Gets the message.
		/// </summary>
		/// <value>The message.</value>
		public string Message { get { return supernovaError.Message; } }

		/// <summary>
		/// Gets the reason.
		/// </summary>
		/// <value>The reason.</value>
		public string Reason { get { return supernovaError.Reason; } }

		/// <summary>
		/// Gets the client version.
		/// </summary>
		/// <value>The client version.</value>
		public string ClientVersion { get { return supernovaError.ClientVersion; } }

		/// <summary>
		/// Gets the client platform.
		/// </summary>
		/// <value>The client platform.</value>
		public string ClientPlatform { get { return supernovaError.ClientPlatform; } }

		/// <summary>
		/// Gets the android appstore URI.
		/// </summary>
		/// <value>The android appstore URI.</value>
		public string AndroidAppstoreUrl { get { return supernovaError.AndroidAppstoreUrl; } }

		/// <summary>
		/// Gets the ios appstore URI.
		/// </summary>
		/// <value>The ios appstore URI.</value>
		public string iOSAppstoreUrl { get { return supernovaError.iOSAppstoreUrl; } }

		/// <summary>
		/// Gets the error code.
		/// </summary>
		/// <value>The error code.</value>
		public int ErrorCode { get { return supernovaError.ErrorCode; } }

		/// <summary>
		/// Gets the status code.
		/// </summary>
		/// <value>The status code.</value>
		public HttpStatusCode StatusCode { get { return supernovaError.StatusCode; } }

		/// <summary>
		/// Gets the data version.
		/// </summary>
		/// <value>The data version.</value>
		public int DataVersion { get { return supernovaError.DataVersion; } }

		/// <summary>
		/// Leaves out the URLs, error code, status code and data version.
		/// </summary>
		public override string ToString (){
			return String.Format ("[Network Error: Success={0}, Name={1}, Severity={2}, Message={3}, Reason={4}, ClientVersion={5}, ClientPlatform={6}]", 
				Success, Name, Severity, Message, Reason, ClientVersion, ClientPlatform);
		}
	}
}
