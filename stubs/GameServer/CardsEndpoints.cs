// Stand-in for the game server and CDN: deck sync, card training and the collection puzzle's
// reward claims, worked out from what each request carries, the gamer and the master data.
// Changes to the gamer's models go back as the patches the client applies (modelUpdatedPatch).
using System;
using System.Collections.Generic;
using System.Linq;
using BridaFen.Pulse.Domain.BankModule.Constants;
using BridaFen.Pulse.Domain.Networking.Requests;
using Newtonsoft.Json.Linq;

namespace Pulse.GameServer
{
	public partial class GameServer
	{
		void CardsEndpoints()
		{
			endpoints.Add(Route(new SetDeckRequest(new BridaFen.Pulse.Domain.GamerModule.IGamerDeck[0]).Path), SyncDecks);
			endpoints.Add(Route(new CharacterTrainRequest(0, 0).Path), TrainCharacter);
			endpoints.Add(Route(new CollectionClaimRewardRequest(0, 0).Path), ClaimPuzzleReward);
		}

		// The decks as the server keeps them: each deck's size and its slots' character, skill points and leader.
		JObject SyncDecks(string token, GamerState gamer, JObject body)
		{
			var sent = body != null ? body["decks"] as JObject : null;
			if (sent == null)
			{
				throw new Refusal(400, "no decks");
			}
			var decks = new JObject();
			foreach (var deck in sent.Properties().Where(p => p.Value is JObject))
			{
				var slots = new JObject();
				foreach (var slot in ((deck.Value["slots"] as JObject) ?? new JObject()).Properties())
				{
					long id = (long)slot.Value["id"];
					if (!gamer.Characters.Contains(id))
					{
						throw new Refusal(400, "a deck holds character " + id + " the gamer does not have");
					}
					slots[slot.Name] = new JObject { ["id"] = id, ["pt"] = slot.Value["pt"] ?? 0, ["leader"] = slot.Value["leader"] ?? false };
				}
				int size = (int)deck.Value["size"];
				if (slots.Count > size)
				{
					throw new Refusal(400, "a deck holds more cards than its size");
				}
				decks[deck.Name] = new JObject { ["slots"] = slots, ["size"] = size };
			}
			gamer.Decks = decks;
			var first = decks.Properties().Select(p => (JObject)p.Value).FirstOrDefault();
			if (first != null)
			{
				gamer.Deck = ((JObject)first["slots"]).Properties().OrderBy(s => int.Parse(s.Name)).Select(s => (long)s.Value["id"]).ToList();
			}
			return new JObject { ["modelUpdatedPatch"] = ModelPatch(Tuple.Create("Gamer", gamer.Id, new[] { Replace("/decks", decks) })) };
		}

		// Each level costs the xp up to the next level times the rarity's training multiplier, in gold.
		JObject TrainCharacter(string token, GamerState gamer, JObject body)
		{
			long charId = (long)body["charId"];
			int levelCount = (int)body["levelCount"];
			if (!gamer.Characters.Contains(charId) || levelCount < 1)
			{
				throw new Refusal(400, "cannot train character " + charId);
			}
			var data = MasterDataBuilder.Tables;
			var character = data.Character[charId];
			int maxLevel = data.Rarity[character.Rarity].MinMaxLevel;
			int mult = data.TrainingCost[character.Rarity].TrainMult;
			long xpBefore = gamer.XpOf(charId);
			long xp = xpBefore;
			long cost = 0;
			int level = data.CharacterLevel.Where(l => l.Xp <= xp).Max(l => l.Level);
			for (int i = 0; i < levelCount; i++)
			{
				var next = data.CharacterLevel.FirstOrDefault(l => l.Level == level + 1);
				if (next == null || next.Level > maxLevel)
				{
					throw new Refusal(400, "character " + charId + " is at its highest level");
				}
				cost += (next.Xp - xp) * mult;
				xp = next.Xp;
				level = next.Level;
			}
			if (cost > gamer.Gold)
			{
				throw new Refusal(400, "not enough gold");
			}
			gamer.Gold -= cost;
			gamer.CharacterXp[charId] = xp;
			return new JObject
			{
				["charId"] = charId,
				["cost"] = cost,
				["xpBefore"] = xpBefore,
				["xpAfter"] = xp,
				["modelUpdatedPatch"] = ModelPatch(Tuple.Create("Gamer", gamer.Id, new[]
				{
					Replace("/chars/" + charId + "/xp", xp),
					Replace("/items/" + MasterDataBuilder.GoldItemId + "/quantity", gamer.Gold)
				}))
			};
		}

		JObject ClaimPuzzleReward(string token, GamerState gamer, JObject body)
		{
			long boardId = (long)body["puzzleId"];
			int lockId = (int)body["lockId"];
			if (!MasterDataBuilder.PuzzleCards.ContainsKey(boardId) || !gamer.PuzzleClaimable(boardId).Contains(lockId))
			{
				throw new Refusal(400, "puzzle " + boardId + " reward " + lockId + " is not claimable");
			}
			var reward = MasterDataBuilder.Tables.Reward.First(r => r.RewardId == MasterDataBuilder.PuzzleRewardId(boardId, lockId));
			gamer.Grant((BankConstants.ProductType)reward.ProductType, reward.ProductId, reward.Quantity);
			HashSet<int> claimed;
			if (!gamer.PuzzleClaimed.TryGetValue(boardId, out claimed))
			{
				gamer.PuzzleClaimed[boardId] = claimed = new HashSet<int>();
			}
			claimed.Add(lockId);
			var puzzle = gamer.PuzzleJson(boardId);
			return new JObject
			{
				["claim"] = new JArray(new JObject
				{
					["id"] = reward.RewardId,
					["type"] = reward.ProductType,
					["value"] = reward.ProductId,
					["quantity"] = reward.Quantity,
					["expireAt"] = 0,
					["msg"] = string.Empty,
					["receivedAt"] = Now()
				}),
				["modelUpdatedPatch"] = ModelPatch(
					Tuple.Create("Gamer", gamer.Id, new[] { Replace("/items/" + reward.ProductId + "/quantity", gamer.ItemQuantity(reward.ProductId)) }),
					Tuple.Create("GamerCollection", gamer.Id, new[] { Replace("/puzzle/" + boardId + "/claimable", puzzle["claimable"]), Replace("/puzzle/" + boardId + "/claimed", puzzle["claimed"]) }))
			};
		}
	}
}
