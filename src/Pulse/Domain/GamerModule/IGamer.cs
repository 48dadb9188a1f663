/*
 * Root gamer profile as server data: identity, stage and stats, collections keyed by id for card
 * backs, characters, souls, gear, achievements, events, items and the pin board, plus decks,
 * research, PvP and guild data. Capacities come as a base and a Final value per collection, and
 * extra slots are kept as a string-keyed count map read through one getter per slot kind.
 */
using System.Collections.Generic;
using BridaFen.GuildModule.Models;
using BridaFen.GuildModule.Models.Gamer;
using BridaFen.Pulse.Domain.Models;
using Newtonsoft.Json;
using UnityEngine;
using Guild = BridaFen.GuildModule.Models.Guild;

namespace BridaFen.Pulse.Domain.GamerModule
{
	public interface IGamer : IDataModel, IServerDataModel
	{
		#region Data

		long Id { get; set; }
		string GamerTag { get; set; }
		string Nickname { get; set; }
		string StoreType { get; set; }
		IGamerSimpleStage Stage { get; set; }
		IGamerStats Stats { get; set; }
		Dictionary<long, IGamerCardBack> CardBacks { get; set; }
		long PrimaryBack { get; set; }
		Dictionary<long, IGamerCharacter> Characters { get; set; }
		IGamerDeck[] Decks { get; set; }
		Dictionary<long, IGamerSoul> Souls { get; set; }
		Dictionary<long, IGamerGear> Gear { get; set; }
		/// <summary>
		/// Achievements are keyed by int, while IGamerAchievement.Id is a long.
		/// </summary>
		Dictionary<int, IGamerAchievement> Achievements { get; set; }
		int CompletedAchievementsCount { get; }
		int HighestStage { get; set; }
		IGamerResearch Research { get; set; }
		Dictionary<long, IGamerEvent> Events { get; set; }
		/// <summary>
		/// String-keyed int map; the four GetExtra*Slots methods below each return an int for
		/// characters, card backs, souls or runes.
		/// </summary>
		Dictionary<string, int> ExtraSlots { get; set; }
		int GetExtraCharacterSlots();
		int GetExtraCardBackSlots();
		int GetExtraSoulSlots();
		int GetExtraRuneSlots();
		/// <summary>
		/// Named in camelCase, unlike the other members.
		/// </summary>
		long[] claimedTargetRewardIds { get; set; }
		Dictionary<long, IGamerItem> Items { get; set; }

		int CreatedAt { get; set; }
		/// <summary>
		/// Gold is read-only, and item quantities are read per item id through GetItemQuantity.
		/// </summary>
		int Gold { get; }
		int GetItemQuantity(long itemId);
		int EnergyRecoverAt { get; }
		int ExtraEnergy { get; }
		int BattleEnergyRecoverAt { get; }
		int ExtraBattleEnergy { get; }
		/// <summary>
		/// Four base and Final capacity pairs: characters, card backs, gear and souls.
		/// </summary>
		int MaxCharsCapacity { get; }
		int FinalMaxCharsCapacity { get; }
		int MaxCardBacksCapacity { get; }
		int FinalMaxCardBacksCapacity { get; }
		int MaxGearCapacity { get; }
		int FinalMaxGearCapacity { get; }
		int MaxSoulCapacity { get; }
		int FinalMaxSoulCapacity { get; }
		Dictionary<int, IGamerPvpSeason> PvpSeason { get; set; }
		/// <summary>
		/// CurrentPvp is a single read-only season beside the PvpSeason map, which is keyed by int.
		/// </summary>
		IGamerPvpSeason CurrentPvp { get; }
		IGamerPvp GamerPvp { get; set; }
		/// <summary>
		/// Guild data comes through three members: the IsInGuild flag, a GamerGuild from the guild
		/// module, and a settable IGuild.
		/// </summary>
		bool IsInGuild { get; }
		GamerGuild GamerGuild { get; }
		IGuild Guild { get; set; }
		Dictionary<long, IGamerPinBoard> PinBoard { get; set; }
		#endregion Data
	}
}
