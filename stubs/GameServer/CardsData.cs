// Stand-in for the game server and CDN: the tables the deck, card and collection-puzzle jobs read:
// training costs by rarity, the skill-point budget of a deck, the puzzle boards and their rewards.
using System.Collections.Generic;
using System.Linq;
using ThriftMasterData;

namespace Pulse.GameServer
{
	public static partial class MasterDataBuilder
	{
		public const int DeckSkillPoints = 10;

		// Board id, featured, the nine card ids in grid order (left to right, top to bottom).
		public static readonly Dictionary<long, long[]> PuzzleCards = new Dictionary<long, long[]>
		{
			{ 1, Enumerable.Range(1, 9).Select(i => CharacterId(i)).ToArray() },
			{ 2, Enumerable.Range(4, 9).Select(i => CharacterId(i)).ToArray() }
		};

		// The twelve locks of a 3x3 board, by the card indices (1-9) each needs: the rows, the
		// columns, the diagonals and the four corner squares.
		public static readonly int[][] PuzzleLocks =
		{
			new[] { 1, 2, 3 }, new[] { 4, 5, 6 }, new[] { 7, 8, 9 },
			new[] { 1, 4, 7 }, new[] { 2, 5, 8 }, new[] { 3, 6, 9 },
			new[] { 1, 5, 9 }, new[] { 3, 5, 7 },
			new[] { 1, 2, 4, 5 }, new[] { 2, 3, 5, 6 }, new[] { 4, 5, 7, 8 }, new[] { 5, 6, 8, 9 }
		};

		public static long PuzzleRewardId(long boardId, int lockId)
		{
			return 9000 + boardId * 100 + lockId;
		}

		static void CardsData(MasterData data, Dictionary<string, LocalizeText> texts)
		{
			data.KeyValue.Add(new KeyValue { Key = "deck_skill_points_medium", Value = DeckSkillPoints.ToString() });

			data.TrainingCost = data.TrainingCost ?? new Dictionary<long, TrainingCost>();
			foreach (long rarity in data.Rarity.Keys)
			{
				data.TrainingCost[rarity] = new TrainingCost(rarity, (int)rarity + 1);
			}

			data.PuzzleBoard = data.PuzzleBoard ?? new Dictionary<long, PuzzleBoard>();
			data.Reward = data.Reward ?? new List<Reward>();
			foreach (var board in PuzzleCards)
			{
				long id = board.Key;
				long[] c = board.Value;
				long[] r = Enumerable.Range(1, PuzzleLocks.Length).Select(l => PuzzleRewardId(id, l)).ToArray();
				data.PuzzleBoard[id] = new PuzzleBoard(id, (int)id, "puzzle_" + id, id == 2, "Board " + id, Text(texts, "loc_puzzle_board_" + id, "Board " + id),
					c[0], c[1], c[2], c[3], c[4], c[5], c[6], c[7], c[8], r[0], r[1], r[2], r[3], r[4], r[5], r[6], r[7], r[8], r[9], r[10], r[11]);
				for (int l = 1; l <= PuzzleLocks.Length; l++)
				{
					// ProductType 0 is an item: gold, more for the locks that need more cards.
					data.Reward.Add(new Reward(PuzzleRewardId(id, l), 0, GoldItemId, 100 * PuzzleLocks[l - 1].Length, false));
				}
			}
		}
	}
}
