/*
 * State of one character a gamer owns: skill, fusion, XP, string-keyed gear and souls maps, awaken
 * and absolve flags, cooldown and obtain time.
 */
using System.Collections.Generic;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.Models;
using UnityEngine;

namespace BridaFen.Pulse.Domain.GamerModule
{
	public interface IGamerCharacter 
	{
		ICharacterSkill Skill { get; set; }
		int Fusion { get; set; }
		long Xp { get; set; }
		Dictionary<string, int> Gear { get; set; }
		Dictionary<string, long> Souls { get; set; }
		/// <summary>
		/// Awakened is a settable flag, and IsAwaken below is a separate method.
		/// </summary>
		bool Awakened { get; set; }
		bool Absolved { get; set; }
        /// <summary>
        /// sacrifices defaults to null, so callers may omit it.
        /// </summary>
        long GetStatsUnlockSoul(CharacterConstants.StatsType stats, Dictionary<string, long> sacrifices = null);
        bool IsAwaken();
		int GetEquipmentIndex(int uuid);
		int Cooldown { get; }
        int ObtainedAt { get; }
    }
}
