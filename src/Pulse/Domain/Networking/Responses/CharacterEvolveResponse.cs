/*
 * Response to evolving a character: the added-character result, the granted soul id, the unit ids
 * before and after under "from" and "to", and the rewards.
 */
using Newtonsoft.Json;
using BridaFen.Pulse.Domain.CollectionModule.Model;
using BridaFen.Pulse.Domain.RewardsModule;
using BridaFen.Infrastructure;

namespace BridaFen.Pulse.Domain.Networking.Responses
{
    public class CharacterEvolveResponse : BaseResponse
	{
		public CharacterEvolveResponse(){}
		[JsonProperty("addCharaResult")]
		public AddCharacterResponse CharacterResult{get;set;}
		[JsonProperty("soulId")]
		public long SoulIdGranted{ get; set;}
		[JsonProperty("from")]
		public long FromUnitId{ get; set;}
		[JsonProperty("to")]
		public long ToUnitId{ get; set;}
		[JsonProperty("rewards")]
		public RewardResult[] Rewards{get;set;}
	}
}
