/*
 * Models one player's server-side profile as read and written with Newtonsoft.Json. Each JSON
 * field is bound to a private property that routes to a public interface-typed property, so
 * callers work with interfaces while the serializer handles concrete types. Some of those setters
 * also set ids from dictionary keys and hand the gamer to child models through CloneDependencies.
 * PropagateDependencies repeats that wiring for the child collections after the base class's own
 * step. The inventory capacity properties load base and extra-slot limits from master data on
 * first use, cache them in fields, and combine them with the player's purchased extra slots.
 */
using BridaFen.GuildModule.Models;
using BridaFen.GuildModule.Models.Gamer;
using BridaFen.Pulse.Domain.AchievementModule.Constants;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.PvpModule.Constants;
using BridaFen.Supernova.Client;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BridaFen.Pulse.Domain.GamerModule
{
	public class Gamer : ServerDataModel, IGamer, IDataModel, IServerDataModel
	{
		/// <summary>
		/// Scratch counter for CompletedAchievementsCount; it is reset and recounted on every read,
		/// so its value between reads means nothing.
		/// </summary>
		private int completedAchievementsCount;

		/// <summary>
		/// Each inventory kind keeps a base size and a cap on extra slots, loaded together from
		/// master data. A base size of 0 marks the pair as not loaded yet, so a master value of 0
		/// makes every capacity read query master data again.
		/// </summary>
		private int inventoryCharBaseSize;

		private int inventoryCharMaxExtraSlotSize;

		private int inventoryCardBacksBaseSize;

		private int inventoryCardBacksMaxExtraSlotSize;

		private int inventoryGearBaseSize;

		private int inventoryGearMaxExtraSlotSize;

		private int inventorySoulBaseSize;

		private int inventorySoulMaxExtraSlotSize;

		[JsonProperty("_id")]
		public long Id
		{
			get;
			set;
		}

		[JsonProperty("gamerTag")]
		public string GamerTag
		{
			get;
			set;
		}

		[JsonProperty("nickname")]
		public string Nickname
		{
			get;
			set;
		}

		[JsonProperty("storeType")]
		public string StoreType
		{
			get;
			set;
		}

		public IGamerSimpleStage Stage
		{
			get;
			set;
		}

		/// <summary>
		/// Newtonsoft binds the JSON field to this private property, which forwards to the public
		/// Stage. The as cast yields null if Stage holds an IGamerSimpleStage that is not a
		/// GamerSimpleStage, so the serializer would then see null.
		/// </summary>
		[JsonProperty("stage")]
		private GamerSimpleStage stage
		{
			get
			{
				return this.Stage as GamerSimpleStage;
			}
			set
			{
				this.Stage = value;
			}
		}

		public IGamerStats Stats
		{
			get;
			set;
		}

		[JsonProperty("stats")]
		private GamerStats stats
		{
			get
			{
				return this.Stats as GamerStats;
			}
			set
			{
				this.Stats = value;
			}
		}

		public Dictionary<long, IGamerCardBack> CardBacks
		{
			get;
			set;
		}

		/// <summary>
		/// The serialized form uses concrete value types while callers see the interface-typed
		/// CardBacks. Each get goes through CastToDictionary on CardBacks, and each set replaces
		/// CardBacks with the converted value.
		/// </summary>
		[JsonProperty("cardbacks")]
		private Dictionary<long, GamerCardBack> cardBacks
		{
			get
			{
				return this.CardBacks.CastToDictionary<long, GamerCardBack, long, IGamerCardBack>();
			}
			set
			{
				this.CardBacks = value.CastToDictionary<long, IGamerCardBack, long, GamerCardBack>();
			}
		}

		[JsonProperty("primaryBack")]
		public long PrimaryBack
		{
			get;
			set;
		}

		public Dictionary<long, IGamerCharacter> Characters
		{
			get;
			set;
		}

		/// <summary>
		/// JSON keys here are strings while Characters is keyed by long, so the conversion also
		/// turns the key type in both directions; the same holds for the other string-keyed wire
		/// properties below.
		/// </summary>
		[JsonProperty("chars")]
		private Dictionary<string, GamerCharacter> characters
		{
			get
			{
				return this.Characters.CastToDictionary<string, GamerCharacter, long, IGamerCharacter>();
			}
			set
			{
				this.Characters = value.CastToDictionary<long, IGamerCharacter, string, GamerCharacter>();
			}
		}

		public IGamerDeck[] Decks
		{
			get;
			set;
		}

		/// <summary>
		/// Only the JSON setter below refreshes Decks from this dictionary; assigning DecksInternal
		/// directly leaves Decks holding the earlier array.
		/// </summary>
		public Dictionary<int, IGamerDeck> DecksInternal
		{
			get;
			set;
		}

		[JsonProperty("decks")]
		private Dictionary<string, GamerDeck> decksInternal
		{
			get
			{
				return this.DecksInternal.CastToDictionary<string, GamerDeck, int, IGamerDeck>();
			}
			set
			{
				this.DecksInternal = value.CastToDictionary<int, IGamerDeck, string, GamerDeck>();
				// Decks follows the dictionary's enumeration order, not a sort by the numeric
				// keys.
				this.Decks = this.DecksInternal.Values.ToArray<IGamerDeck>();
			}
		}

		public Dictionary<long, IGamerSoul> Souls
		{
			get;
			set;
		}

		[JsonProperty("souls")]
		private Dictionary<string, GamerSoul> souls
		{
			get
			{
				return this.Souls.CastToDictionary<string, GamerSoul, long, IGamerSoul>();
			}
			set
			{
				this.Souls = value.CastToDictionary<long, IGamerSoul, string, GamerSoul>();
				// Each soul's Id is taken from its dictionary key rather than its JSON body. Every
				// soul is wired to this gamer through CloneDependencies right away, without the
				// AreDependenciesSolved check that the pvp season and pin board setters use.
				KeyValuePair<long, IGamerSoul> keyValuePair = default(KeyValuePair<long, IGamerSoul>);
				using (Dictionary<long, IGamerSoul>.Enumerator enumerator = this.Souls.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						keyValuePair = enumerator.Current;
						keyValuePair.Value.Id = keyValuePair.Key;
						(keyValuePair.Value as IServerDataModel).CloneDependencies(this);
					}
				}
			}
		}

		public Dictionary<long, IGamerGear> Gear
		{
			get;
			set;
		}

		[JsonProperty("gear")]
		private Dictionary<string, GamerGear> gear
		{
			get
			{
				return this.Gear.CastToDictionary<string, GamerGear, long, IGamerGear>();
			}
			set
			{
				this.Gear = value.CastToDictionary<long, IGamerGear, string, GamerGear>();
			}
		}

		[JsonProperty("highestStage")]
		public int HighestStage
		{
			get;
			set;
		}

		public IGamerResearch Research
		{
			get;
			set;
		}

		[JsonProperty("research")]
		private GamerResearch research
		{
			get
			{
				return this.Research as GamerResearch;
			}
			set
			{
				this.Research = value;
			}
		}

		public Dictionary<long, IGamerEvent> Events
		{
			get;
			set;
		}

		[JsonProperty("events")]
		private Dictionary<string, GamerEvent> events
		{
			get
			{
				return this.Events.CastToDictionary<string, GamerEvent, long, IGamerEvent>();
			}
			set
			{
				this.Events = value.CastToDictionary<long, IGamerEvent, string, GamerEvent>();
			}
		}

		/// <summary>
		/// Purchased extra inventory slots by kind; the keys read below are chars, cardback, soul
		/// and gear.
		/// </summary>
		[JsonProperty("extraSlots")]
		public Dictionary<string, int> ExtraSlots
		{
			get;
			set;
		}

		[JsonProperty("claimedTargetRewardIds")]
		public long[] claimedTargetRewardIds
		{
			get;
			set;
		}

		public Dictionary<long, IGamerItem> Items
		{
			get;
			set;
		}

		[JsonProperty("items")]
		private Dictionary<string, GamerItem> items
		{
			get
			{
				return this.Items.CastToDictionary<string, GamerItem, long, IGamerItem>();
			}
			set
			{
				this.Items = value.CastToDictionary<long, IGamerItem, string, GamerItem>();
			}
		}

		/// <summary>
		/// Creation time in server Unix seconds, as PlayerAge treats it.
		/// </summary>
		[JsonProperty("createdAt")]
		public int CreatedAt
		{
			get;
			set;
		}

		public Dictionary<int, IGamerAchievement> Achievements
		{
			get;
			set;
		}

		[JsonProperty("achievement")]
		private Dictionary<string, GamerAchievement> achievements
		{
			get
			{
				return this.Achievements.CastToDictionary<string, GamerAchievement, int, IGamerAchievement>();
			}
			set
			{
				this.Achievements = value.CastToDictionary<int, IGamerAchievement, string, GamerAchievement>();
			}
		}

		/// <summary>
		/// Counts the achievements whose status is COMPLETED each time it is read. For example,
		/// three entries with statuses COMPLETED, another status and COMPLETED give 2. A null
		/// Achievements throws.
		/// </summary>
		public int CompletedAchievementsCount
		{
			get
			{
				this.completedAchievementsCount = 0;
				foreach (IGamerAchievement value in this.Achievements.Values)
				{
					if (value.StatType == AchievementConstants.AchievementStatus.COMPLETED)
					{
						this.completedAchievementsCount++;
					}
				}
				return this.completedAchievementsCount;
			}
		}

		public Dictionary<int, IGamerPvpSeason> PvpSeason
		{
			get;
			set;
		}

		[JsonProperty("pvpSeason")]
		private Dictionary<string, GamerPvpSeason> pvpSeason
		{
			get
			{
				return this.PvpSeason.CastToDictionary<string, GamerPvpSeason, int, IGamerPvpSeason>();
			}
			set
			{
				this.PvpSeason = value.CastToDictionary<int, IGamerPvpSeason, string, GamerPvpSeason>();
				// The flag is read once before the loop. When dependencies are not yet solved,
				// seasons only get their SeasonId from the key and are wired later by
				// PropagateDependencies.
				bool areDependenciesSolved = base.AreDependenciesSolved;
				KeyValuePair<int, IGamerPvpSeason> keyValuePair = default(KeyValuePair<int, IGamerPvpSeason>);
				using (Dictionary<int, IGamerPvpSeason>.Enumerator enumerator = this.PvpSeason.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						keyValuePair = enumerator.Current;
						keyValuePair.Value.SeasonId = keyValuePair.Key;
						if (areDependenciesSolved)
						{
							keyValuePair.Value.CloneDependencies(this);
							keyValuePair.Value.PropagateDependencies();
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns the first season whose status is OPEN in dictionary enumeration order, or null
		/// when none is open. If several are open, which one is returned depends on that order.
		/// </summary>
		public IGamerPvpSeason CurrentPvp
		{
			get
			{
				using (Dictionary<int, IGamerPvpSeason>.ValueCollection.Enumerator enumerator = this.PvpSeason.Values.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						IGamerPvpSeason current = enumerator.Current;
						if (current.StatEnum == PvpConstants.PvpSeasonStat.OPEN)
						{
							return current;
						}
					}
				}
				return null;
			}
		}

		public IGamerPvp GamerPvp
		{
			get;
			set;
		}

		[JsonProperty("pvp")]
		private GamerPvp gamerPvp
		{
			get
			{
				return this.GamerPvp as GamerPvp;
			}
			set
			{
				this.GamerPvp = value;
			}
		}

		[JsonProperty("guild")]
		public GamerGuild GamerGuild
		{
			get;
			set;
		}

		public IGuild Guild
		{
			get;
			set;
		}

		public Dictionary<long, IGamerPinBoard> PinBoard
		{
			get;
			set;
		}

		[JsonProperty("pinBoard")]
		private Dictionary<string, GamerPinBoard> pinBoard
		{
			get
			{
				return this.PinBoard.CastToDictionary<string, GamerPinBoard, long, IGamerPinBoard>();
			}
			set
			{
				this.PinBoard = value.CastToDictionary<long, IGamerPinBoard, string, GamerPinBoard>();
				// Pin boards are wired to this gamer here only once dependencies are solved;
				// otherwise PropagateDependencies does it later.
				if (base.AreDependenciesSolved)
				{
					using (Dictionary<long, IGamerPinBoard>.ValueCollection.Enumerator enumerator = this.PinBoard.Values.GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							IGamerPinBoard current = enumerator.Current;
							current.CloneDependencies(this);
							current.PropagateDependencies();
						}
					}
				}
			}
		}

		/// <summary>
		/// The energy values read through the private stats property, so Stats must hold a
		/// GamerStats; any other implementation gives null and the read throws.
		/// </summary>
		public int EnergyRecoverAt
		{
			get
            {
				return this.stats.RecoverAt;
            }
		}

		public int ExtraEnergy
		{
			get
			{
				return this.stats.ExtraEnergy;
			}
		}

		public int BattleEnergyRecoverAt
		{
			get
			{
                return this.stats.PvpRecoverAt;
            }
		}

		public int ExtraBattleEnergy
		{
			get
			{
				return this.stats.ExtraPvPEnergy;
			}
		}

		/// <summary>
		/// A stage id above zero means the player is in a stage; 0 or a negative id means not.
		/// </summary>
		public bool IsInStage
		{
			get
            {
				return this.Stage.StageId > 0;
            }
		}

		/// <summary>
		/// Gold is the quantity of the item with id 1, or 0 when the player holds none.
		/// </summary>
		public int Gold
		{
			get
			{
				return this.GetItemQuantity(1L);
			}
		}

		/// <summary>
		/// Whole days since CreatedAt in server Unix seconds. The difference is cast to int before
		/// dividing by 86400 seconds per day, and integer division truncates, so an account 200000
		/// seconds old is 2 days.
		/// </summary>
		public int PlayerAge
		{
			get
			{
				long currentServerUnixTime = ServerTime.CurrentServerUnixTime;
				return (int)(currentServerUnixTime - (long)this.CreatedAt) / 86400;
			}
		}

		/// <summary>
		/// A missing guild record counts as not in a guild.
		/// </summary>
		public bool IsInGuild
		{
			get
			{
				bool result;
				if (this.GamerGuild != null)
				{
					result = this.GamerGuild.IsInGuild;
				}
				else
				{
					result = false;
				}
				return result;
			}
		}

		/// <summary>
		/// Always reports false.
		/// </summary>
		public bool IsDailyAchievementExpired
		{
			get
			{
				return false;
			}
		}

		public Gamer()
		{
		}

		/// <summary>
		/// A missing id returns 0 instead of throwing, but Items itself must not be null.
		/// </summary>
		public int GetItemQuantity(long itemId)
		{
			IGamerItem gamerItem = null;
			this.Items.TryGetValue(itemId, out gamerItem);
			int result = 0;
			if (gamerItem != null)
			{
				result = gamerItem.Quantity;
			}
			return result;
		}

		/// <summary>
		/// Runs the base step first, then hands this gamer to every item, gear piece, achievement,
		/// pvp season and soul, and to each pin board when that collection exists. Seasons and pin
		/// boards also propagate further down. Souls get their Id reset from their keys, as in the
		/// souls setter. Only the pin boards are checked for null; the other collections are walked
		/// directly.
		/// </summary>
		public override void PropagateDependencies()
		{
			base.PropagateDependencies();
			// These loops iterate the wire-form dictionaries from the private getters, so each one
			// goes through CastToDictionary on the matching public collection.
			using (Dictionary<string, GamerItem>.ValueCollection.Enumerator enumerator = this.items.Values.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					GamerItem current = enumerator.Current;
					current.CloneDependencies(this);
				}
			}
			using (Dictionary<string, GamerGear>.ValueCollection.Enumerator enumerator2 = this.gear.Values.GetEnumerator())
			{
				while (enumerator2.MoveNext())
				{
					GamerGear current2 = enumerator2.Current;
					current2.CloneDependencies(this);
				}
			}
			using (Dictionary<string, GamerAchievement>.ValueCollection.Enumerator enumerator3 = this.achievements.Values.GetEnumerator())
			{
				while (enumerator3.MoveNext())
				{
					GamerAchievement current3 = enumerator3.Current;
					current3.CloneDependencies(this);
				}
			}
			using (Dictionary<string, GamerPvpSeason>.ValueCollection.Enumerator enumerator4 = this.pvpSeason.Values.GetEnumerator())
			{
				while (enumerator4.MoveNext())
				{
					GamerPvpSeason current4 = enumerator4.Current;
					current4.CloneDependencies(this);
					current4.PropagateDependencies();
				}
			}
			KeyValuePair<long, IGamerSoul> keyValuePair = default(KeyValuePair<long, IGamerSoul>);
			using (Dictionary<long, IGamerSoul>.Enumerator enumerator5 = this.Souls.GetEnumerator())
			{
				while (enumerator5.MoveNext())
				{
					keyValuePair = enumerator5.Current;
					keyValuePair.Value.Id = keyValuePair.Key;
					(keyValuePair.Value as IServerDataModel).CloneDependencies(this);
				}
			}
			if (this.pinBoard != null)
			{
				Dictionary<string, GamerPinBoard>.ValueCollection values = this.pinBoard.Values;
				using (Dictionary<string, GamerPinBoard>.ValueCollection.Enumerator enumerator6 = values.GetEnumerator())
				{
					while (enumerator6.MoveNext())
					{
						GamerPinBoard current5 = enumerator6.Current;
						current5.CloneDependencies(this);
						current5.PropagateDependencies();
					}
				}
			}
		}

		/// <summary>
		/// Full means at or over capacity, so a player with 120 souls and a capacity of 120 counts
		/// as full.
		/// </summary>
		public bool HasMaxSouls()
		{
			return this.Souls.Count >= this.MaxSoulCapacity;
		}

		public bool HasMaxGears()
		{
			return this.Gear.Count >= this.MaxGearCapacity;
		}

		public bool HasMaxCharacters()
		{
			return this.Characters.Count >= this.MaxCharsCapacity;
		}

		public bool OwnsCharacter(long characterId)
		{
			return this.GamerCharacterForId(characterId) != null;
		}

		public IGamerCharacter GamerCharacterForId(long characterId)
		{
			if (this.Characters.ContainsKey(characterId))
			{
				return this.Characters[characterId];
			}
			return null;
		}

		/// <summary>
		/// Reads the max_chars and max_chars_extra_slots master entries and parses their values
		/// with Convert.ToInt32. The card back, gear and soul loaders below follow the same
		/// pattern.
		/// </summary>
		private void InitCharInventorySize()
		{
			IKeyValue masterDataModelEntryWithPredicate = base.DataModelService.GetMasterDataModelEntryWithPredicate<IKeyValue>((IKeyValue a) => a.Key.Equals("max_chars"));
			IKeyValue keyValue = base.DataModelService.GetMasterDataModelEntryWithPredicate<IKeyValue>((IKeyValue a) => a.Key.Equals("max_chars_extra_slots"));
			this.inventoryCharBaseSize = Convert.ToInt32(masterDataModelEntryWithPredicate.Value);
			this.inventoryCharMaxExtraSlotSize = Convert.ToInt32(keyValue.Value);
		}

		/// <summary>
		/// Base size plus the player's extra slots, capped at the configured maximum. With base
		/// 100, cap 50 and 70 purchased extra slots the result is 150, while 20 extra slots give
		/// 120.
		/// </summary>
		public int MaxCharsCapacity
		{
			get
			{
				if (this.inventoryCharBaseSize == 0)
				{
					this.InitCharInventorySize();
				}
				return this.inventoryCharBaseSize + Math.Min(this.GetExtraCharacterSlots(), this.inventoryCharMaxExtraSlotSize);
			}
		}

		/// <summary>
		/// Capacity once every extra slot is owned: base plus the full cap, regardless of the
		/// player's ExtraSlots.
		/// </summary>
		public int FinalMaxCharsCapacity
		{
			get
			{
				if (this.inventoryCharBaseSize == 0)
				{
					this.InitCharInventorySize();
				}
				return this.inventoryCharBaseSize + this.inventoryCharMaxExtraSlotSize;
			}
		}

		/// <summary>
		/// Card back limits come from the max_cardback and max_cardback_extra_slots entries.
		/// </summary>
		private void InitCardBackInventorySize()
		{
			IKeyValue masterDataModelEntryWithPredicate = base.DataModelService.GetMasterDataModelEntryWithPredicate<IKeyValue>((IKeyValue a) => a.Key.Equals("max_cardback"));
			IKeyValue keyValue = base.DataModelService.GetMasterDataModelEntryWithPredicate<IKeyValue>((IKeyValue a) => a.Key.Equals("max_cardback_extra_slots"));
			this.inventoryCardBacksBaseSize = Convert.ToInt32(masterDataModelEntryWithPredicate.Value);
			this.inventoryCardBacksMaxExtraSlotSize = Convert.ToInt32(keyValue.Value);
		}

		public int MaxCardBacksCapacity
		{
			get
			{
				if (this.inventoryCardBacksBaseSize == 0)
				{
					this.InitCardBackInventorySize();
				}
				// Same rule as for characters: base plus purchased card back slots, capped at the
				// maximum extra.
				return this.inventoryCardBacksBaseSize + Math.Min(this.GetExtraCardBackSlots(), this.inventoryCardBacksMaxExtraSlotSize);
			}
		}

		public int FinalMaxCardBacksCapacity
		{
			get
			{
				if (this.inventoryCardBacksBaseSize == 0)
				{
					this.InitCardBackInventorySize();
				}
				return this.inventoryCardBacksBaseSize + this.inventoryCardBacksMaxExtraSlotSize;
			}
		}

		/// <summary>
		/// Gear limits come from the max_gear and max_gear_extra_slots entries.
		/// </summary>
		private void InitGearInventorySize()
		{
			IKeyValue masterDataModelEntryWithPredicate = base.DataModelService.GetMasterDataModelEntryWithPredicate<IKeyValue>((IKeyValue a) => a.Key.Equals("max_gear"));
			IKeyValue keyValue = base.DataModelService.GetMasterDataModelEntryWithPredicate<IKeyValue>((IKeyValue a) => a.Key.Equals("max_gear_extra_slots"));
			this.inventoryGearBaseSize = Convert.ToInt32(masterDataModelEntryWithPredicate.Value);
			this.inventoryGearMaxExtraSlotSize = Convert.ToInt32(keyValue.Value);
		}

		public int MaxGearCapacity
		{
			get
			{
				if (this.inventoryGearBaseSize == 0)
				{
					this.InitGearInventorySize();
				}
				// Gear extra slots are read through GetExtraRuneSlots, which looks up the gear
				// key.
				return this.inventoryGearBaseSize + Math.Min(this.GetExtraRuneSlots(), this.inventoryGearMaxExtraSlotSize);
			}
		}

		public int FinalMaxGearCapacity
		{
			get
			{
				if (this.inventoryGearBaseSize == 0)
				{
					this.InitGearInventorySize();
				}
				return this.inventoryGearBaseSize + this.inventoryGearMaxExtraSlotSize;
			}
		}

		/// <summary>
		/// Soul limits come from the max_souls and max_souls_extra_slots entries.
		/// </summary>
		private void InitSoulInventorySize()
		{
			IKeyValue masterDataModelEntryWithPredicate = base.DataModelService.GetMasterDataModelEntryWithPredicate<IKeyValue>((IKeyValue a) => a.Key.Equals("max_souls"));
			IKeyValue keyValue = base.DataModelService.GetMasterDataModelEntryWithPredicate<IKeyValue>((IKeyValue a) => a.Key.Equals("max_souls_extra_slots"));
			this.inventorySoulBaseSize = Convert.ToInt32(masterDataModelEntryWithPredicate.Value);
			this.inventorySoulMaxExtraSlotSize = Convert.ToInt32(keyValue.Value);
		}

		public int MaxSoulCapacity
		{
			get
			{
				if (this.inventorySoulBaseSize == 0)
				{
					this.InitSoulInventorySize();
				}
				return this.inventorySoulBaseSize + Math.Min(this.GetExtraSoulSlots(), this.inventorySoulMaxExtraSlotSize);
			}
		}

		public int FinalMaxSoulCapacity
		{
			get
			{
				if (this.inventorySoulBaseSize == 0)
				{
					this.InitSoulInventorySize();
				}
				return this.inventorySoulBaseSize + this.inventorySoulMaxExtraSlotSize;
			}
		}

		/// <summary>
		/// Returns the purchased extra character slots stored under chars; a null ExtraSlots or a
		/// missing key gives 0. The three methods below follow the same rule with the keys
		/// cardback, soul and gear.
		/// </summary>
		public int GetExtraCharacterSlots()
		{
			if (this.ExtraSlots != null && this.ExtraSlots.ContainsKey("chars"))
			{
				return this.ExtraSlots["chars"];
			}
			return 0;
		}

		public int GetExtraCardBackSlots()
		{
			if (this.ExtraSlots != null && this.ExtraSlots.ContainsKey("cardback"))
			{
				return this.ExtraSlots["cardback"];
			}
			return 0;
		}

		public int GetExtraSoulSlots()
		{
			if (this.ExtraSlots != null && this.ExtraSlots.ContainsKey("soul"))
			{
				return this.ExtraSlots["soul"];
			}
			return 0;
		}

		public int GetExtraRuneSlots()
		{
			if (this.ExtraSlots != null && this.ExtraSlots.ContainsKey("gear"))
			{
				return this.ExtraSlots["gear"];
			}
			return 0;
		}
	}
}
