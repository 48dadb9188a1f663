/*
 * Sends a 64-bit character id and a fusion count to /character/train/fusion, under the camelCase
 * keys charId and fusionUpCount.
 */
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.Networking.Requests
{
	public class CharacterFusionTrainRequest : BaseRequest
	{
		public CharacterFusionTrainRequest(long charId, int fusionUpCount)
		{
			CharId = charId;
			FusionUpCount = fusionUpCount;
		}
		
		override public string Path { get { return "/character/train/fusion"; } }
		
		[JsonProperty("charId")]
		public long CharId { get; private set; }
		
		[JsonProperty("fusionUpCount")]
		public int FusionUpCount { get; private set; }
	}
}
