/*
 * Holds the skill points per round before and after a change, as sent in the JSON fields
 * "previous" and "current", and compares the two values. For any pair, exactly one of the three
 * checks is true.
 */
using System;
using BridaFen.Pulse.Domain.GamerModule;
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.BattleModule
{
	public class GamerBattleSkillPoints : IGamerBattleSkillPoints
	{
		public GamerBattleSkillPoints()
		{
		}

		[JsonProperty("previous")]
		public int previousSkillPointsPerRound
		{
			get;
			set;
		}

		[JsonProperty("current")]
		public int currentSkillPointsPerRound
		{
			get;
			set;
		}

		public bool ArePointValuesEqual() 
		{
			return previousSkillPointsPerRound.Equals(currentSkillPointsPerRound); 
		}

		public bool IsIncrease()
		{
			return previousSkillPointsPerRound < currentSkillPointsPerRound;
		}

		public bool IsDecrease()
		{
			return previousSkillPointsPerRound > currentSkillPointsPerRound;
		}
	}
}
