using System;
using System.Net;

namespace BridaFen.Pulse.Domain.Networking
{
	/// <summary>
	/// Made on the client, not read from a server reply. Every field except Message is fixed,
	/// Success is always false, and the version fields are -1.
	/// </summary>
	public class LocalError : INetworkError
	{
		private string errorMessage;

		public LocalError(string message)
		{
			this.errorMessage = message;
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="LocalError"/> is success.
		/// </summary>
		/// <value><c>true</c> if success; otherwise, <c>false</c>.</value>
		public bool Success { get{ return false;} }

		/// <summary>
		/// Gets the name.
		/// </summary>
		/// <value>The name.</value>
		public string Name { get{ return "PC LOAD LETTER";} }

		/// <summary>
		/// Gets the severity.
		/// </summary>
		/// <value>The severity.</value>
		public string Severity { get{ return "HIGH";} }

		/// <summary>
		/// Gets the message.
		/// </summary>
		/// <value>The message.</value>
		public string Message { get{return errorMessage;} }

		/// <summary>
		/// Gets the reason.
		/// </summary>
		/// <value>The reason.</value>
		public string Reason { get{return "A JSON was bad-formed";} }

		/// <summary>
		/// Gets the client version.
		/// </summary>
		/// <value>The client version.</value>
		public string ClientVersion { get { return "-1"; } }

		/// <summary>
		/// Gets the client platform.
		/// </summary>
		/// <value>The client platform.</value>
		public string ClientPlatform { get {return "LOCAL"; } }

		/// <summary>
		/// Gets the android appstore URI.
		/// </summary>
		/// <value>The android appstore URI.</value>
		public string AndroidAppstoreUrl { get {return String.Empty; } }

		/// <summary>
		/// Gets the ios appstore URI.
		/// </summary>
		/// <value>The ios appstore URI.</value>
		public string iOSAppstoreUrl  { get {return String.Empty; } }

		/// <summary>
		/// Gets the error code.
		/// </summary>
		/// <value>The error code.</value>
		public int ErrorCode { get {return 42; } }

		/// <summary>
		/// Gets the status code.
		/// </summary>
		/// <value>The status code.</value>
		public HttpStatusCode StatusCode { get {return HttpStatusCode.NoContent; } }

		/// <summary>
		/// Gets the data version.
		/// </summary>
		/// <value>The data version.</value>
		public int DataVersion { get { return -1; } }

		/// <summary>
		/// Uses the same format as NetworkError.ToString, so logs read alike for both kinds of
		/// error.
		/// </summary>
		public override string ToString (){
			return String.Format ("[Network Error: Success={0}, Name={1}, Severity={2}, Message={3}, Reason={4}, ClientVersion={5}, ClientPlatform={6}]", 
				Success, Name, Severity, Message, Reason, ClientVersion, ClientPlatform);
		}

	}
}
