/*
 * Request carrying several character ids for the dismiss endpoint. The ids are stored as passed
 * and sent under the JSON key "charIds".
 */
using BridaFen.Infrastructure;
using BridaFen.Supernova.Client;

namespace BridaFen.Pulse.Domain.Networking.Requests
{
    public class CharacterDismissRequest : BaseRequest
	{
		public CharacterDismissRequest(long[] charIds)
		{
			this.CharIds = charIds;
		}

		public override string Path { get { return "/character/dismiss"; } }

		[Newtonsoft.Json.JsonProperty("charIds")]
		public long[] CharIds { get; private set; }
	}
}
