/*
 * Builds the /soul/sacrifice body from a character id and a map from stat type to essence id,
 * flattening the map into an array of stat and id pairs.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using BridaFen.Pulse.Domain.GamerModule.Constants;

namespace BridaFen.Pulse.Domain.Networking.Requests
{
	public class EssenceEquipRequest : BaseRequest
	{
		public EssenceEquipRequest( long charId, Dictionary<CharacterConstants.StatsType, long> souls )
		{
			this.charId = charId;
		
		
			var list = new List<EquippedEssence>();
			// Each map entry becomes one EquippedEssence whose enum key is cast to its int value;
			// order follows the dictionary's enumeration, and an empty map gives an empty array.
			foreach( var key in souls.Keys )
			{
				var i = new EquippedEssence();
				
				i.stat = (int)key;
				i.soulId = souls[ key ];
				
				list.Add( i );
			}
		
			this.souls = list.ToArray();
		
		
		
		}
		
		override public string Path { get { return "/soul/sacrifice"; } }
		
		[JsonProperty("charId")]
		public long charId { get; private set; }
		
		[JsonProperty("soul")]
		public EquippedEssence[] souls { get; private set; }
		
	}

	public class EquippedEssence
	{
		[JsonProperty("stat")]
		public int stat{ get; set; }
		
		[JsonProperty("id")]
		public long soulId { get; set; }	
	}
}
