/*
 * Request carrying one character id for the evolve endpoint. The id is set only by the constructor
 * and sent as "charId".
 */
using BridaFen.Infrastructure;
using BridaFen.Supernova.Client;

namespace BridaFen.Pulse.Domain.Networking.Requests
{
    public class CharacterEvolveRequest : BaseRequest
	{
		public CharacterEvolveRequest(long charId)
		{
			this.CharId = charId;
		}

		public override string Path { get { return "/character/evolve"; } }

		[Newtonsoft.Json.JsonProperty("charId")]
		public long CharId { get; private set; }
	}
}
