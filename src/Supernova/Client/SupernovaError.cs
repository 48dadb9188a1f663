/*
 * Error body returned by the server, mapped from JSON by name, with a numeric code that can be
 * read as a known enum value.
 */
using System.Net;
using BridaFen.EvreRix;
using Newtonsoft.Json;

namespace BridaFen.Supernova.Client
{
	public class SupernovaError
	{
		#region serialized fields

		[JsonProperty("success")]
		public bool Success { get; set; }

		[JsonProperty("name")]
		public string Name { get; set; }

		[JsonProperty("severity")]
		public string Severity { get; set; }

		[JsonProperty("message")]
		public string Message { get; set; }
		[JsonProperty("reason")]
		public string Reason { get; set; }
		[JsonProperty("clientVersion")]
		public string ClientVersion { get; set; }
		[JsonProperty("clientPlatform")]
		public string ClientPlatform { get; set; }
		[JsonProperty("androidAppstoreUrl")]
		public string AndroidAppstoreUrl { get; set; }
		[JsonProperty("iosAppstoreUrl")]
		public string iOSAppstoreUrl { get; set; }
		[JsonProperty("errorCode")]
		public int ErrorCode { get; set; }
		/// <summary>
		/// Has no explicit JSON name, unlike the fields around it.
		/// </summary>
		public HttpStatusCode StatusCode { get; set; }

        [JsonProperty("masterDataVersion")]
        public int DataVersion { get; set; }
        [JsonProperty("masterDataURL")]
        public string DataURL { get; set; }

		#endregion

		public override string ToString()
		{
			return string.Format("[SupernovaError: Success={0}, Name={1}, Severity={2}, Message={3}, Reason={4}, ClientVersion={5}, ClientPlatform={6}, AndroidAppstoreUrl={7}, iOSAppstoreUrl={8}, ErrorCode={9}, StatusCode={10}, DataVersion={11}, DataURL={12}]", Success, Name, Severity, Message, Reason, ClientVersion, ClientPlatform, AndroidAppstoreUrl, iOSAppstoreUrl, ErrorCode, StatusCode, DataVersion, DataURL);
		}


		/// <summary>
		/// Codes the enum does not define map to None, so callers can switch on this without an
		/// invalid enum value.
		/// </summary>
		public SupernovaErrorCode SupernovaErrorCode
		{
			get { return ContainsKnownSupernovaErrorCode ? (SupernovaErrorCode)ErrorCode : SupernovaErrorCode.None; }
		}

		public bool ContainsKnownSupernovaErrorCode
		{
			// Checks the raw int against the enum's defined values; IsDefined throws if the enum's
			// underlying type is not int.
			get { return System.Enum.IsDefined(typeof(SupernovaErrorCode), ErrorCode); }
		}

	}
}
