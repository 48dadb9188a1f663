/*
 * Equips one item on a character through /equipment/equip. The character id, item uuid, type and
 * target slot are set once in the constructor and serialized under lowercase keys.
 */
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.Networking.Requests
{
	public class EquipRequest : BaseRequest
	{
		public EquipRequest(int charId, int uuid, int type, int slot)
		{
			CharId = charId;
			UUID = uuid;
			Type = type;
			Slot = slot;
		}
		
		override public string Path { get { return "/equipment/equip"; } }
		
		[JsonProperty("char_id")]
		public int CharId { get; private set; }
		
		[JsonProperty("uuid")]
		public int UUID { get; private set; }
		
		[JsonProperty("type")]
		public int Type { get; private set; }
		
		[JsonProperty("slot")]
		public int Slot { get; private set; }
	}
}
