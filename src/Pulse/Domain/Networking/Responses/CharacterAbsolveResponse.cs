/*
 * Sync response for absolving a character, carrying the character id, a soul id and an array of
 * reward results.
 */
using Newtonsoft.Json;
using BridaFen.Pulse.Domain.CollectionModule.Model;
using BridaFen.Pulse.Domain.RewardsModule;

namespace BridaFen.Pulse.Domain.Networking.Responses
{
    public class CharacterAbsolveResponse : SyncResponse
	{
		public CharacterAbsolveResponse(){}
		[JsonProperty("charId")]
		public long CharId{get;set;}
		[JsonProperty("soulId")]
		public long SoulId{get;set;}
		[JsonProperty("rewards")]
		public RewardResult[] Rewards{get;set;}
	}
}
