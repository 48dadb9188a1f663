/*
 * Sync response that adds a firstConnected flag, stored in a public field.
 */
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.Networking.Responses
{
	public class FBConnectResponse : SyncResponse
	{
		[JsonProperty("firstConnected")]
		public bool FirstConnected;
	}
}
