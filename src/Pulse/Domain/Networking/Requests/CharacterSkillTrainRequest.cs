/*
 * Request for the skill training endpoint, sending a character id and a count of skill levels.
 * Both values are fixed at construction and serialized as "charId" and "skillLevelCount".
 */
using BridaFen.Infrastructure;
using BridaFen.Supernova.Client;

namespace BridaFen.Pulse.Domain.Networking.Requests
{
    public class CharacterSkillTrainRequest : BaseRequest
	{
		public CharacterSkillTrainRequest(long charId, int skillLevelCount)
		{
			this.CharId = charId;
			this.SkillLevelCount = skillLevelCount;
		}

		public override string Path { get { return "/character/train/skill"; } }

		[Newtonsoft.Json.JsonProperty("charId")]
		public long CharId { get; private set; }

		[Newtonsoft.Json.JsonProperty("skillLevelCount")]
		public int SkillLevelCount { get; private set; }
	}
}
