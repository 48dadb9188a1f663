/*
 * Request carrying one character id for the absolve endpoint. The id is set once in the
 * constructor and sent as "charId".
 */
using BridaFen.Infrastructure;
using BridaFen.Supernova.Client;

namespace BridaFen.Pulse.Domain.Networking.Requests
{
    public class CharacterAbsolveRequest : BaseRequest
	{
		public CharacterAbsolveRequest(long charId)
		{
			this.CharId = charId;
		}

		public override string Path { get { return "/character/absolve"; } }

		[Newtonsoft.Json.JsonProperty("charId")]
		public long CharId { get; private set; }
	}
}
