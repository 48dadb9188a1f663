// Stand-in for the game server and CDN: what a gamer keeps of its decks, card training and
// collection puzzle.
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace Pulse.GameServer
{
	public partial class GamerState
	{
		// As many decks as the game has deck tabs (DeckSelectionTabButton) and battle preparation deck holders.
		public static readonly int DeckCount = BridaFen.Pulse.Domain.GamerModule.Constants.DeckConstants.MAX_NUMBER_OF_DECKS;

		// The decks by index, as the last deck sync sent them; at first the starter deck and empty ones of its size.
		public JObject Decks;
		public Dictionary<long, long> CharacterXp = new Dictionary<long, long>();
		public Dictionary<long, HashSet<int>> PuzzleClaimed = new Dictionary<long, HashSet<int>>();

		public JObject StarterDecks()
		{
			var decks = new JObject();
			for (int deck = 0; deck < DeckCount; deck++)
			{
				var slots = new JObject();
				for (int i = 0; deck == 0 && i < Deck.Count; i++)
				{
					slots[i.ToString()] = new JObject { ["id"] = Deck[i], ["pt"] = 0, ["leader"] = i == 0 };
				}
				decks[deck.ToString()] = new JObject { ["slots"] = slots, ["size"] = Deck.Count };
			}
			return decks;
		}

		// The characters of the deck at an index, in slot order; empty for a deck the gamer does not have.
		public List<long> DeckCards(int index)
		{
			var slots = Decks[index.ToString()]?["slots"] as JObject;
			return slots == null ? new List<long>() : slots.Properties().OrderBy(slot => int.Parse(slot.Name)).Select(slot => (long)slot.Value["id"]).ToList();
		}

		public long XpOf(long characterId)
		{
			long xp;
			return CharacterXp.TryGetValue(characterId, out xp) ? xp : 0;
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
