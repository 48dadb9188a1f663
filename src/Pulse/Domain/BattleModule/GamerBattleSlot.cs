/*
 * Maps one battle slot from JSON: the battle character id under "id" and whether its skill is
 * enabled under "skill".
 */
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.BattleModule
{
	public class GamerBattleSlot : IGamerBattleSlot
	{
		public GamerBattleSlot()
		{
		}

		[JsonProperty("id")]
		public int BattleCharacterId
		{
			get;
			set;
		}

		[JsonProperty("skill")]
		public bool SkillEnabled
		{
			get;
			set;
		}

        public override string ToString()
        {
            return string.Format("[GamerBattleSlot: BattleCharacterId={0}, SkillEnabled={1}]", BattleCharacterId, SkillEnabled);
        }
	}
}
