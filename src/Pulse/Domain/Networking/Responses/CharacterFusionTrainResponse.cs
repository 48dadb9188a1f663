/*
 * Response to fusion training, giving the character id and its fusion level before and after, each
 * read from its own JSON key.
 */
using Newtonsoft.Json;
using BridaFen.Pulse.Domain.CollectionModule.Model;

namespace BridaFen.Pulse.Domain.Networking.Responses
{
    public class CharacterFusionTrainResponse : BaseResponse
	{
		public CharacterFusionTrainResponse(){}
		[JsonProperty("charId")]
		public long CharId{get;set;}
		[JsonProperty("fusionLevelBefore")]
		public int FusionLevelBefore{get;set;}
		[JsonProperty("fusionLevel")]
		public int FusionLevel{get;set;}
	}
}
