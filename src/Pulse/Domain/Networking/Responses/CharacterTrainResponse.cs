/*
 * Reads a training result: the character id, its cost, and the experience before and after.
 */
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.Networking.Responses
{
	public class CharacterTrainResponse : BaseResponse, ICharacterTrainResponse
	{
		[JsonProperty("charId")]
		public long CharId { get; set; }
		
		[JsonProperty("cost")]
		public int Cost { get; set; }
		
		[JsonProperty("xpBefore")]
		public int XpBefore { get; set; }
		
		[JsonProperty("xpAfter")]
		public int XpAfter { get; set; }

		/// <summary>
		/// Puts all four values on one line, for example [CharacterTrainResponse: CharId=7,
		/// Cost=100, XpBefore=10, XpAfter=60].
		/// </summary>
		public override string ToString ()
		{
			return string.Format ("[CharacterTrainResponse: CharId={0}, Cost={1}, XpBefore={2}, XpAfter={3}]", CharId , Cost , XpBefore , XpAfter);
		}
	}
}
