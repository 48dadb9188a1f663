/*
 * Carries the same character id, uuid and type fields as EquipRequest but no slot, and sends them
 * to /equipment/unequip.
 */
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.Networking.Requests
{
	public class UnequipRequest : BaseRequest
	{
		public UnequipRequest(int charId, int uuid, int type)
		{
			CharId = charId;
			UUID = uuid;
			Type = type;
		}
		
		override public string Path { get { return "/equipment/unequip"; } }
		
		[JsonProperty("char_id")]
		public int CharId { get; private set; }
		
		[JsonProperty("uuid")]
		public int UUID { get; private set; }
		
		[JsonProperty("type")]
		public int Type { get; private set; }
	}
}
