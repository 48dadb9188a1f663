// Stand-in for the game server and CDN: the tables the deck, card and collection-puzzle jobs read:
// training costs by rarity, the skill-point budget of a deck, the puzzle boards and their rewards,
// an evolution line, the runes (gear), essences (souls) and card backs, and what a new gamer owns of them.
using System.Collections.Generic;
using System.Linq;
using BridaFen.Pulse.Domain.PurchaseModule.Constants;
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

		// A short evolution line of its own rarity, the game's Legendary (one fusion, level 3 at most): Mira
		// evolves into Mira Ascended; Orin is the rarity's Warrior, the fusion material.
		public const long EvolutionRarity = (long)BridaFen.Pulse.Domain.GamerModule.Constants.CharacterConstants.CardRarity.Legendary;
		public static readonly long[] EvolutionLineIds = { 1013, 1015 };
		public const long EvolvedId = 1014;

		// What a new gamer owns: runes by uuid (their gear id), essences and card backs with their count.
		public static readonly Dictionary<long, long> StarterGear = new Dictionary<long, long> { { 1, 3001 }, { 2, 3002 }, { 3, 3003 }, { 4, 3004 }, { 5, 3005 } };
		public static readonly Dictionary<long, int> StarterSouls = new Dictionary<long, int> { { 4001, 5 }, { 4002, 3 }, { 4003, 2 } };
		public static readonly Dictionary<long, int> StarterCardBacks = new Dictionary<long, int> { { 5001, 1 }, { 5002, 1 }, { 5003, 1 } };
		public const long StarterPrimaryBack = 5001;

		public static long PuzzleRewardId(long boardId, int lockId)
		{
			return 90000 + boardId * 100 + lockId;
		}

		static void CardsData(MasterData data, Dictionary<string, LocalizeText> texts)
		{
			data.KeyValue.Add(new KeyValue { Key = "deck_skill_points_medium", Value = DeckSkillPoints.ToString() });
			Text(texts, "loc_error_deck_not_saved_title", "The deck is not full");
			Text(texts, "loc_error_deck_not_saved_message", "A deck needs all its cards to be saved. Leave without saving it?");
			Text(texts, "ui_fusion_stats", "Fusion");
			Text(texts, "loc_ui_level_value", "Lv. {0}");
			Text(texts, "loc_ui_level_max", "Lv. Max");
			Text(texts, "loc_evolve_confirm_popup_title", "Evolve");
			Text(texts, "loc_evolve_confirm_popup_message", "Evolve this card? It keeps its training, runes and vessels.");
			Text(texts, "loc_rebirth_confirm_popup_title", "Absolve");
			Text(texts, "loc_rebirth_confirm_popup_message", "Absolve this card? Its level cap rises, once only.");
			Text(texts, "loc_essence_confirm_popup_title", "Fill vessels");
			Text(texts, "loc_essence_confirm_popup_message", "Fill this card's vessels with the essences chosen ({0})?");

			data.Rarity[EvolutionRarity] = new Rarity(EvolutionRarity, "Legendary", 3, 3, 1, 1);
			data.Character[1013] = EvolutionCharacter(texts, 1013, "Mira", 2, 1014);
			data.Character[EvolvedId] = EvolutionCharacter(texts, EvolvedId, "Mira Ascended", 2, 0);
			data.Character[1015] = EvolutionCharacter(texts, 1015, "Orin", 1, 0);
			data.Character[EvolvedId].Evo = 1;

			// Gear: rarity, icon, sell value, type (RuneType), minimum level and rarity, affinity (-1 any),
			// class (0 any), then the stats it adds.
			data.Gear = new Dictionary<long, Gear>
			{
				{ 3001, new Gear(3001, 1, 3001, 50, 1, 1, 1, -1, 0, 20, 0, 0, 0, 0, 0) { Name = "Bronze Helm", NameLK = Text(texts, "loc_gear_3001", "Bronze Helm") } },
				{ 3002, new Gear(3002, 2, 3002, 80, 1, 1, 1, -1, 0, 40, 0, 5, 0, 0, 0) { Name = "Iron Helm", NameLK = Text(texts, "loc_gear_3002", "Iron Helm") } },
				{ 3003, new Gear(3003, 1, 3003, 60, 2, 1, 1, -1, 0, 10, 0, 10, 0, 0, 0) { Name = "Leather Armor", NameLK = Text(texts, "loc_gear_3003", "Leather Armor") } },
				{ 3004, new Gear(3004, 1, 3004, 70, 5, 1, 1, -1, 0, 0, 15, 0, 0, 0, 0) { Name = "Short Sword", NameLK = Text(texts, "loc_gear_3004", "Short Sword") } },
				{ 3005, new Gear(3005, 1, 3005, 40, 4, 1, 1, -1, 0, 0, 0, 0, 0, 0, 5) { Name = "Swift Boots", NameLK = Text(texts, "loc_gear_3005", "Swift Boots") } }
			};

			// Essences: sell value, rarity, class, affinity. The Warrior essence trains skills.
			data.Souls = new Dictionary<long, Souls>
			{
				{ 4001, Essence(texts, new Souls(4001, 30, 1, 1, -1), "Warrior Essence") },
				{ 4002, Essence(texts, new Souls(4002, 30, 1, 2, -1), "Thief Essence") },
				{ 4003, Essence(texts, new Souls(4003, 60, 2, 3, -1), "Mage Essence") },
				{ 4004, Essence(texts, new Souls(4004, 120, 4, 2, -1), "Ascension Essence") }
			};
			data.Character[1013].EvoSoulId = 4004;
			data.Character[EvolvedId].EvoSoulId = 4004;

			// Every card's six vessels take an essence of the common rarity or higher, of any class and affinity;
			// each filled one adds 5% to its stat.
			data.SoulFusion = new Dictionary<long, SoulFusion>
			{
				{ 1, new SoulFusion(1, 0.05, 1, 0.05, 1, 0.05, 1, 0.05, 1, 0.05, 1, 0.05, 1)
					{
						HpClassReq = 0, AttackClassReq = 0, DefenseClassReq = 0, MagicAttackClassReq = 0, MagicDefenseClassReq = 0, SpeedClassReq = 0,
						HpAffinityReq = -1, AttackAffinityReq = -1, DefenseAffinityReq = -1, MagicAttackAffinityReq = -1, MagicDefenseAffinityReq = -1, SpeedAffinityReq = -1
					} }
			};
			foreach (var character in data.Character.Values)
			{
				character.SoulFusionId = 1;
			}

			data.CardBacks = new Dictionary<long, CardBacks>
			{
				{ 5001, CardBack(texts, new CardBacks(5001, 0, 1, true), "Classic") },
				{ 5002, CardBack(texts, new CardBacks(5002, 100, 2, false), "Crimson") },
				{ 5003, CardBack(texts, new CardBacks(5003, 150, 3, false), "Azure") }
			};

			// Inventory slots, each purchase's id its purchase type: ten slots for the premium currency.
			data.Purchase = data.Purchase ?? new Dictionary<long, Purchase>();
			foreach (var slots in new[] { PurchaseConstants.PurchaseTypes.CHAR_SLOTS, PurchaseConstants.PurchaseTypes.SOUL_SLOTS, PurchaseConstants.PurchaseTypes.GEAR_SLOTS, PurchaseConstants.PurchaseTypes.CARDBACK_SLOTS })
			{
				data.Purchase[(long)slots] = new Purchase((long)slots, 50, ItemProductType, 0, 10) { Name = "Slots", NameLK = Text(texts, "loc_purchase_" + (int)slots, "10 slots") };
			}
			Text(texts, "loc_cardback_slot_title", "Card back slots");
			Text(texts, "loc_cardback_slot_description", "More slots hold more card backs.");
			Text(texts, "loc_ui_purchase_refill", "Purchase");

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
					data.Reward.Add(new Reward(PuzzleRewardId(id, l), 0, GoldItemId, 100 * PuzzleLocks[l - 1].Length, false) { DescLK = Text(texts, "loc_puzzle_reward", "Gold for the cards of a line") });
				}
			}
		}

		static Character EvolutionCharacter(Dictionary<string, LocalizeText> texts, long id, string name, int cardClass, long evolvesInto)
		{
			return CharacterRow(id, 13, name, Text(texts, "loc_char_" + id, name), evolvesInto, EvolutionRarity, 1, cardClass, 2001, 150, 20, 40, 400);
		}

		static Souls Essence(Dictionary<string, LocalizeText> texts, Souls soul, string name)
		{
			soul.Name = name;
			soul.NameLK = Text(texts, "loc_soul_" + soul.Id, name);
			soul.Description = name;
			soul.DescriptionLK = Text(texts, "loc_soul_desc_" + soul.Id, "Fills a vessel of a card.");
			return soul;
		}

		static CardBacks CardBack(Dictionary<string, LocalizeText> texts, CardBacks back, string name)
		{
			back.Name = name;
			back.NameLK = Text(texts, "loc_cardback_" + back.Id, name);
			back.Desc = name;
			back.DescLK = Text(texts, "loc_cardback_desc_" + back.Id, "A card back.");
			return back;
		}
	}
}
