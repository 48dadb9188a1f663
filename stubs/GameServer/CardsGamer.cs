// Stand-in for the game server and CDN: what a gamer keeps of its decks, cards (training, fusion,
// skill, vessels, absolution), runes, essences, card backs and collection puzzle.
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace Pulse.GameServer
{
	public partial class GamerState
	{
		// As many decks as the game has deck tabs (DeckSelectionTabButton) and battle preparation deck holders.
		public static readonly int DeckCount = BridaFen.Pulse.Domain.GamerModule.Constants.DeckConstants.MAX_NUMBER_OF_DECKS;

		// The decks by number from "1", as the last deck sync sent them; at first the starter deck and empty ones of its size.
		public JObject Decks;
		public Dictionary<long, long> CharacterXp = new Dictionary<long, long>();
		public Dictionary<long, HashSet<int>> PuzzleClaimed = new Dictionary<long, HashSet<int>>();
		public Dictionary<long, int> CharacterFusion = new Dictionary<long, int>();
		public Dictionary<long, int> CharacterSkillLevel = new Dictionary<long, int>();
		// A character's filled vessels: the stat (its number) and the essence put in it.
		public Dictionary<long, Dictionary<string, long>> CharacterSouls = new Dictionary<long, Dictionary<string, long>>();
		public HashSet<long> Absolved = new HashSet<long>();
		// The runes by uuid: the gear id, the character that wears it (0 for none) and the slot (its gear type).
		public Dictionary<long, long[]> Gear = MasterDataBuilder.StarterGear.ToDictionary(g => g.Key, g => new[] { g.Value, 0L, 0L });
		public Dictionary<long, int> Souls = new Dictionary<long, int>(MasterDataBuilder.StarterSouls);
		public Dictionary<long, int> CardBacks = new Dictionary<long, int>(MasterDataBuilder.StarterCardBacks);
		public long PrimaryBack = MasterDataBuilder.StarterPrimaryBack;
		// Extra inventory slots bought, by the key the client reads ("chars", "soul", "gear", "cardback").
		public Dictionary<string, int> ExtraSlots = new Dictionary<string, int>();

		public static JObject StarterDecks(List<long> starter)
		{
			var decks = new JObject();
			for (int deck = 1; deck <= DeckCount; deck++)
			{
				var slots = new JObject();
				for (int i = 0; deck == 1 && i < starter.Count; i++)
				{
					slots[i.ToString()] = new JObject { ["id"] = starter[i], ["pt"] = 0, ["leader"] = i == 0 };
				}
				decks[deck.ToString()] = new JObject { ["slots"] = slots, ["size"] = starter.Count };
			}
			return decks;
		}

		// The characters of the deck of a number, in slot order; empty for a deck the gamer does not have.
		public List<long> DeckCards(int deckId)
		{
			var slots = Decks[deckId.ToString()]?["slots"] as JObject;
			return slots == null ? new List<long>() : slots.Properties().OrderBy(slot => int.Parse(slot.Name)).Select(slot => (long)slot.Value["id"]).ToList();
		}

		public long XpOf(long characterId)
		{
			long xp;
			return CharacterXp.TryGetValue(characterId, out xp) ? xp : 0;
		}

		public int FusionOf(long characterId)
		{
			int fusion;
			return CharacterFusion.TryGetValue(characterId, out fusion) ? fusion : 0;
		}

		public int SkillLevelOf(long characterId)
		{
			int level;
			return CharacterSkillLevel.TryGetValue(characterId, out level) ? level : 1;
		}

		public Dictionary<string, long> SoulsOf(long characterId)
		{
			Dictionary<string, long> souls;
			if (!CharacterSouls.TryGetValue(characterId, out souls))
			{
				CharacterSouls[characterId] = souls = new Dictionary<string, long>();
			}
			return souls;
		}

		public bool InAnyDeck(long characterId)
		{
			return Decks != null && Decks.Properties().Any(d => ((JObject)d.Value["slots"]).Properties().Any(s => (long)s.Value["id"] == characterId));
		}

		public JObject CharsJson()
		{
			var chars = new JObject();
			foreach (long id in Characters)
			{
				var gear = new JObject();
				foreach (var rune in Gear.Where(g => g.Value[1] == id))
				{
					gear[rune.Value[2].ToString()] = rune.Key;
				}
				var souls = SoulsOf(id);
				chars[id.ToString()] = new JObject
				{
					["fusion"] = FusionOf(id), ["xp"] = XpOf(id), ["gear"] = gear, ["souls"] = JObject.FromObject(souls), ["skill"] = new JObject { ["level"] = SkillLevelOf(id) },
					["awakened"] = souls.Count == 6, ["absolved"] = Absolved.Contains(id), ["obtainedAt"] = CreatedAt
				};
			}
			return chars;
		}

		public JObject GearJson()
		{
			var gear = new JObject();
			foreach (var rune in Gear)
			{
				gear[rune.Key.ToString()] = new JObject { ["gearId"] = rune.Value[0], ["equipBy"] = rune.Value[1], ["obtainedAt"] = CreatedAt };
			}
			return gear;
		}

		public JObject SoulsJson()
		{
			var souls = new JObject();
			foreach (var soul in Souls.Where(s => s.Value > 0))
			{
				souls[soul.Key.ToString()] = new JObject { ["num"] = soul.Value, ["obtainedAt"] = CreatedAt };
			}
			return souls;
		}

		public JObject CardBacksJson()
		{
			var backs = new JObject();
			foreach (var back in CardBacks.Where(b => b.Value > 0))
			{
				backs[back.Key.ToString()] = new JObject { ["num"] = back.Value };
			}
			return backs;
		}

		// Card indices (1-9) of a board whose character the gamer has.
		public int[] PuzzleChecked(long boardId)
		{
			long[] cards = MasterDataBuilder.PuzzleCards[boardId];
			return Enumerable.Range(1, cards.Length).Where(i => Characters.Contains(cards[i - 1])).ToArray();
		}

		public int[] PuzzleClaimable(long boardId)
		{
			int[] owned = PuzzleChecked(boardId);
			HashSet<int> claimed;
			PuzzleClaimed.TryGetValue(boardId, out claimed);
			return Enumerable.Range(1, MasterDataBuilder.PuzzleLocks.Length)
				.Where(l => MasterDataBuilder.PuzzleLocks[l - 1].All(owned.Contains) && (claimed == null || !claimed.Contains(l))).ToArray();
		}

		public JObject PuzzleJson(long boardId)
		{
			HashSet<int> claimed;
			PuzzleClaimed.TryGetValue(boardId, out claimed);
			return new JObject
			{
				["checked"] = new JArray(PuzzleChecked(boardId)),
				["claimable"] = new JArray(PuzzleClaimable(boardId)),
				["claimed"] = new JArray(claimed == null ? new int[0] : claimed.OrderBy(l => l).ToArray())
			};
		}

		public JObject CollectionJson()
		{
			var puzzle = new JObject();
			foreach (long boardId in MasterDataBuilder.PuzzleCards.Keys)
			{
				puzzle[boardId.ToString()] = PuzzleJson(boardId);
			}
			return new JObject { ["_id"] = Id, ["records"] = new JArray(Characters.Distinct()), ["puzzle"] = puzzle };
		}
	}
}
