/*
 * Sends a character id and a sort attribute to /equipment/autoEquipAll; JsonProperty maps them to
 * the snake_case keys char_id and sort_attribute.
 */
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.Networking.Requests
{
	public class AutoEquipAllRequest : BaseRequest
	{
		public AutoEquipAllRequest(int charId, int sortByAttribute)
		{
			CharId = charId;
			SortAttribute = sortByAttribute;
		}
		
		override public string Path { get { return "/equipment/autoEquipAll"; } }
		
		[JsonProperty("char_id")]
		public int CharId { get; private set; }
		
		[JsonProperty("sort_attribute")]
		public int SortAttribute { get; private set; }
	}
}
