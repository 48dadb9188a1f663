/*
 * Request for the character training endpoint with a character id and a level count. Both are
 * fixed in the constructor and sent as "charId" and "levelCount".
 */
using BridaFen.Infrastructure;
using BridaFen.Supernova.Client;

namespace BridaFen.Pulse.Domain.Networking.Requests
{
    public class CharacterTrainRequest : BaseRequest
	{
		public CharacterTrainRequest(long charId, int levelCount)
		{
			this.CharId = charId;
			this.LevelCount = levelCount;
		}

		[Newtonsoft.Json.JsonProperty("charId")]
		public long CharId { get; private set; }

		[Newtonsoft.Json.JsonProperty("levelCount")]
		public int LevelCount { get; private set; }

		public override string Path { get { return "/character/train"; } }
	}
}
