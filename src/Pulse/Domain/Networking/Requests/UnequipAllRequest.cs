/*
 * Targets one character for /equipment/unequipAll, sending its int id under the snake_case key
 * char_id.
 */
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.Networking.Requests
{
	public class UnequipAllRequest : BaseRequest
	{
		public UnequipAllRequest(int charId)
		{
			CharId = charId;
		}
		
		override public string Path { get { return "/equipment/unequipAll"; } }
		
		[JsonProperty("char_id")]
		public int CharId { get; private set; }
	}
}
