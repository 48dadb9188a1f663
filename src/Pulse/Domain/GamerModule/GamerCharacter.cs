/*
 * Holds the per-player state of one owned character as read from JSON: fusion, xp, gear by slot,
 * soul stat values, skill and flags. Helpers look up a stat's soul value, find which slot holds a
 * given gear id, and produce an independent copy.
 */
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.Models;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace BridaFen.Pulse.Domain.GamerModule
{
	public class GamerCharacter : ICloneable, IGamerCharacter
	{
		[JsonProperty("fusion")]
		public int Fusion
		{
			get;
			set;
		}

		[JsonProperty("xp")]
		public long Xp
		{
			get;
			set;
		}

		/// <summary>
		/// Maps slot keys, stored as numeric strings, to the uuid of the gear in that slot;
		/// GetEquipmentIndex relies on these keys parsing as integers.
		/// </summary>
		[JsonProperty("gear")]
		public Dictionary<string, int> Gear
		{
			get;
			set;
		}

		[JsonProperty("souls")]
		public Dictionary<string, long> Souls
		{
			get;
			set;
		}

		public ICharacterSkill Skill
		{
			get;
			set;
		}

		[JsonProperty("skill")]
		private CharacterSkill skill
		{
			get
			{
				return this.Skill as CharacterSkill;
			}
			set
			{
				this.Skill = value;
			}
		}

		[JsonProperty("awakened")]
		public bool Awakened
		{
			get;
			set;
		}

		[JsonProperty("absolved")]
		public bool Absolved
		{
			get;
			set;
		}

		[JsonProperty("obtainedAt")]
		public int ObtainedAt
		{
			get;
			set;
		}

		/// <summary>
		/// Always 0.
		/// </summary>
		public int Cooldown
		{
			get
			{
				return 0;
			}
		}

		public GamerCharacter()
		{
		}

		/// <summary>
		/// Maps the stat to its soul key, for example SPEED to agi, then reads that key from the
		/// given souls or, when none is passed, from this character's Souls. Stats outside the six
		/// handled ones, a missing dictionary and a missing key all return 0.
		/// </summary>
		public long GetStatsUnlockSoul(CharacterConstants.StatsType stats, Dictionary<string, long> souls = null)
		{
			string key = string.Empty;
			long result;
			switch (stats)
			{
			case CharacterConstants.StatsType.HP:
				key = "hp";
				break;
			case CharacterConstants.StatsType.ATTACK:
				key = "atk";
				break;
			case CharacterConstants.StatsType.DEFENSE:
				key = "def";
				break;
			case CharacterConstants.StatsType.MAGIC_ATTACK:
				key = "mag_atk";
				break;
			case CharacterConstants.StatsType.MAGIC_DEFENSE:
				key = "mag_def";
				break;
			case CharacterConstants.StatsType.SPEED:
				key = "agi";
				break;
			}
			if (!string.IsNullOrEmpty(key))
			{
				if (souls == null)
				{
					souls = this.Souls;
				}
				if (souls != null)
				{
					result = 0;
					if (souls.TryGetValue(key, out result))
					{
						return result;
					}
				}
			}
			return 0;
		}

		public bool IsAwaken()
		{
			return this.Awakened;
		}

		/// <summary>
		/// Searches the slots for the one holding uuid and returns its key parsed as an int, or -1
		/// when Gear is null or no slot matches. The first match in enumeration order wins, and a
		/// non-numeric key makes int.Parse throw.
		/// </summary>
		public int GetEquipmentIndex(int uuid)
		{
			if (this.Gear != null)
			{
				using (Dictionary<string, int>.Enumerator enumerator = this.Gear.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						KeyValuePair<string, int> current = enumerator.Current;
						if (current.Value == uuid)
						{
							return int.Parse(current.Key);
						}
					}
				}
			}
			return -1;
		}

		/// <summary>
		/// Copies the scalar fields, clones the skill, and copies Gear and Souls entry by entry
		/// into new dictionaries, so later changes to the copy's dictionaries do not reach this
		/// instance. A null Gear or Souls becomes an empty dictionary in the copy. The skill must
		/// be set, because Clone is called on it directly.
		/// </summary>
		public object Clone()
		{
            GamerCharacter gamerCharacter = new GamerCharacter();
			gamerCharacter.Fusion = this.Fusion;
			gamerCharacter.Xp = this.Xp;
			gamerCharacter.Awakened = this.Awakened;
			gamerCharacter.Absolved = this.Absolved;
			gamerCharacter.skill = (this.skill.Clone() as CharacterSkill);
			gamerCharacter.Gear = new Dictionary<string, int>();
			if (this.Gear != null)
			{
				KeyValuePair<string, int> keyValuePair = default(KeyValuePair<string, int>);
				using (Dictionary<string, int>.Enumerator enumerator = this.Gear.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						keyValuePair = enumerator.Current;
						gamerCharacter.Gear.Add(keyValuePair.Key, keyValuePair.Value);
					}
				}
			}
			gamerCharacter.Souls = new Dictionary<string, long>();
			if (this.Souls != null)
			{
				KeyValuePair<string, long> keyValuePair2 = default(KeyValuePair<string, long>);
				using (Dictionary<string, long>.Enumerator enumerator2 = this.Souls.GetEnumerator())
				{
					while (enumerator2.MoveNext())
					{
						keyValuePair2 = enumerator2.Current;
						gamerCharacter.Souls.Add(keyValuePair2.Key, keyValuePair2.Value);
					}
				}
			}
			return gamerCharacter;
		}
	}
}
