/*
 * Sync response holding a single public flag read from the JSON "firstAttacker" key.
 */
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.Networking.Responses
{
    public class IsFirstPlayerResponse : SyncResponse
    {
		[JsonProperty("firstAttacker")]
		public bool firstAttacker;
        public IsFirstPlayerResponse() { }
	}
}
