/*
 * Reads a skill training result: the 64-bit character id plus the level before and after training.
 */
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.Networking.Responses
{
	public class CharacterSkillTrainResponse : BaseResponse
	{
		[JsonProperty("charId")]
		public long CharId { get; set; }
		
		[JsonProperty("startLevel")]
		public int StartLevel { get; set; }
		
		[JsonProperty("newLevel")]
		public int NewLevel { get; set; }
	}
}
