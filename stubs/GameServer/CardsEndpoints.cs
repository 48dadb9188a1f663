// Stand-in for the game server and CDN: deck sync, card training, fusion, skill training, evolution,
// absolution and dismissal, runes (gear), essences (souls), card backs, inventory slots and the
// collection puzzle's reward claims, worked out from what each request carries, the gamer and the
// served master data. A card operation the rules refuse answers the game's error 400, too little
// currency the game's NOT_ENOUGH_FOUNDS error.
// Changes to the gamer's models go back as the patches the client applies (modelUpdatedPatch).
using System;
using System.Collections.Generic;
using System.Linq;
using BridaFen.Pulse.Domain.BankModule.Constants;
using BridaFen.Pulse.Domain.ErrorModule.Constants;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.Networking.Requests;
using BridaFen.Pulse.Domain.PurchaseModule.Constants;
using Newtonsoft.Json.Linq;
using ThriftMasterData;

namespace Pulse.GameServer
{
	public partial class GameServer
	{
		void CardsEndpoints()
		{
			endpoints.Add(Route(new SetDeckRequest(new BridaFen.Pulse.Domain.GamerModule.IGamerDeck[0]).Path), SyncDecks);
			endpoints.Add(Route(new CharacterTrainRequest(0, 0).Path), TrainCharacter);
			endpoints.Add(Route(new CollectionClaimRewardRequest(0, 0).Path), ClaimPuzzleReward);
			endpoints.Add(Route(new CharacterFusionTrainRequest(0, 0).Path), TrainFusion);
			endpoints.Add(Route(new CharacterSkillTrainRequest(0, 0).Path), TrainSkill);
			endpoints.Add(Route(new CharacterEvolveRequest(0).Path), EvolveCharacter);
			endpoints.Add(Route(new CharacterAbsolveRequest(0).Path), AbsolveCharacter);
			endpoints.Add(Route(new CharacterDismissRequest(null).Path), DismissCharacters);
			endpoints.Add(Route(new RuneRefreshRequest(null, 0, 0).Path), RefreshRunes);
			endpoints.Add(Route(new RuneRemoveRequest(null).Path), RemoveRunes);
			endpoints.Add(Route(new RuneSwapRequest(0, 0).Path), SwapRunes);
			endpoints.Add(Route(new RuneSellRequest(null).Path), SellRunes);
			endpoints.Add(Route(new EssenceEquipRequest(0, new Dictionary<BridaFen.Pulse.Domain.GamerModule.Constants.CharacterConstants.StatsType, long>()).Path), SacrificeEssences);
			endpoints.Add(Route(new EssenceSellRequest(null).Path), SellEssences);
			endpoints.Add(Route(new CardBackEquipRequest(0).Path), SetPrimaryCardBack);
			endpoints.Add(Route(new CardBackSellRequest(null).Path), SellCardBacks);
			endpoints.Add(Route(new PurchaseCharacterSlotsRequest().Path), (token, gamer, body) => BuySlots(gamer, PurchaseConstants.PurchaseTypes.CHAR_SLOTS, "chars", "max_chars_extra_slots"));
			endpoints.Add(Route(new PurchaseSoulSlotsRequest().Path), (token, gamer, body) => BuySlots(gamer, PurchaseConstants.PurchaseTypes.SOUL_SLOTS, "soul", "max_souls_extra_slots"));
			endpoints.Add(Route(new PurchaseRuneSlotsRequest().Path), (token, gamer, body) => BuySlots(gamer, PurchaseConstants.PurchaseTypes.GEAR_SLOTS, "gear", "max_gear_extra_slots"));
			endpoints.Add(Route(new PurchaseCardBackSlotsRequest().Path), (token, gamer, body) => BuySlots(gamer, PurchaseConstants.PurchaseTypes.CARDBACK_SLOTS, "cardback", "max_cardback_extra_slots"));
		}

		const int CardRefused = 400;
		const int NotEnoughFunds = ErrorConstants.NOT_ENOUGH_FOUNDS_ERROR_CODE;

		static JObject GoldOp(GamerState gamer)
		{
			return Replace("/items/" + MasterDataBuilder.GoldItemId + "/quantity", gamer.Gold);
		}

		Character OwnedCharacter(GamerState gamer, long charId)
		{
			Character character;
			if (!gamer.Characters.Contains(charId) || !MasterDataBuilder.Tables.Character.TryGetValue(charId, out character))
			{
				throw new Refusal(CardRefused, "the gamer has no character " + charId);
			}
			return character;
		}

		int LevelOf(GamerState gamer, long charId)
		{
			return LevelAt(gamer.XpOf(charId));
		}

		static int LevelAt(long xp)
		{
			return MasterDataBuilder.Tables.CharacterLevel.Where(l => l.Xp <= xp).Max(l => l.Level);
		}

		// The highest level a character reaches at its fusion, as the client's LevelMax counts it.
		int LevelMaxOf(GamerState gamer, Character character)
		{
			var rarity = MasterDataBuilder.Tables.Rarity[character.Rarity];
			if (gamer.Absolved.Contains(character.Id))
			{
				return rarity.MaxMaxLevel;
			}
			return Math.Min(rarity.MinMaxLevel + (rarity.MaxMaxLevel - rarity.MinMaxLevel) / rarity.FusionNumber * gamer.FusionOf(character.Id), rarity.MaxMaxLevel);
		}

		bool FullyTrained(GamerState gamer, Character character)
		{
			return gamer.FusionOf(character.Id) >= MasterDataBuilder.Tables.Rarity[character.Rarity].FusionNumber && LevelOf(gamer, character.Id) == LevelMaxOf(gamer, character);
		}

		bool Busy(GamerState gamer, long charId)
		{
			return gamer.InAnyDeck(charId) || gamer.ResearchInProgress.Values.Any(p => p.Assigned == charId);
		}

		// A character leaves the gamer: its runes come off, its vessels and training go with it.
		void RemoveCharacter(GamerState gamer, long charId)
		{
			gamer.Characters.Remove(charId);
			foreach (var rune in gamer.Gear.Values.Where(r => r[1] == charId))
			{
				rune[1] = 0;
			}
			gamer.CharacterXp.Remove(charId);
			gamer.CharacterFusion.Remove(charId);
			gamer.CharacterSkillLevel.Remove(charId);
			gamer.CharacterSouls.Remove(charId);
			gamer.Absolved.Remove(charId);
		}

		// Fusion takes copies of the rarity's Warrior card (the last one in the master data, as the
		// client picks it): a card fused n times counts as n + 1 copies.
		JObject TrainFusion(string token, GamerState gamer, JObject body)
		{
			long charId = (long)body["charId"];
			int count = (int)body["fusionUpCount"];
			var character = OwnedCharacter(gamer, charId);
			var material = MasterDataBuilder.Tables.Character.Values.LastOrDefault(c => c.Rarity == character.Rarity && c.CardClass == (int)CharacterConstants.CardClass.Warrior);
			int before = gamer.FusionOf(charId);
			if (count < 1 || before + count > MasterDataBuilder.Tables.Rarity[character.Rarity].FusionNumber)
			{
				throw new Refusal(CardRefused, "character " + charId + " cannot fuse " + count + " more times");
			}
			if (material == null || material.Id == charId || !gamer.Characters.Contains(material.Id) || gamer.FusionOf(material.Id) + 1 < count || Busy(gamer, material.Id))
			{
				throw new Refusal(CardRefused, "no spare copies of the fusion card for character " + charId);
			}
			int left = gamer.FusionOf(material.Id) - count;
			if (left < 0)
			{
				RemoveCharacter(gamer, material.Id);
			}
			else
			{
				gamer.CharacterFusion[material.Id] = left;
			}
			gamer.CharacterFusion[charId] = before + count;
			return new JObject
			{
				["charId"] = charId, ["fusionLevelBefore"] = before, ["fusionLevel"] = before + count,
				["modelUpdatedPatch"] = GamerModelPatch(gamer, Replace("/chars", gamer.CharsJson()), Replace("/gear", gamer.GearJson()))
			};
		}

		// Each skill level takes one Warrior essence (the last one in the master data, as the client
		// picks it), up to level 5.
		JObject TrainSkill(string token, GamerState gamer, JObject body)
		{
			long charId = (long)body["charId"];
			int count = (int)body["skillLevelCount"];
			OwnedCharacter(gamer, charId);
			var essence = MasterDataBuilder.Tables.Souls.Values.LastOrDefault(s => s.CardClass == (int)CharacterConstants.CardClass.Warrior);
			int before = gamer.SkillLevelOf(charId);
			int owned;
			if (count < 1 || before + count > 5 || essence == null || !gamer.Souls.TryGetValue(essence.Id, out owned) || owned < count)
			{
				throw new Refusal(CardRefused, "character " + charId + " cannot train its skill " + count + " levels");
			}
			gamer.Grant(BankConstants.ProductType.ESSENCE, essence.Id, -count);
			gamer.CharacterSkillLevel[charId] = before + count;
			return new JObject
			{
				["charId"] = charId, ["startLevel"] = before, ["newLevel"] = before + count,
				["modelUpdatedPatch"] = GamerModelPatch(gamer, Replace("/chars", gamer.CharsJson()), Replace("/souls", gamer.SoulsJson()))
			};
		}

		// A fully fused card at its highest level becomes the card it evolves into, keeping its
		// training, runes and vessels and its places in the decks; the evolution essence is given.
		JObject EvolveCharacter(string token, GamerState gamer, JObject body)
		{
			long charId = (long)body["charId"];
			var character = OwnedCharacter(gamer, charId);
			long to = character.EvolvesInto;
			if (to == 0 || !MasterDataBuilder.Tables.Character.ContainsKey(to) || gamer.Characters.Contains(to) || !FullyTrained(gamer, character))
			{
				throw new Refusal(CardRefused, "character " + charId + " cannot evolve");
			}
			gamer.Characters[gamer.Characters.IndexOf(charId)] = to;
			if (gamer.Decks != null)
			{
				foreach (var slot in gamer.Decks.Properties().SelectMany(d => ((JObject)d.Value["slots"]).Properties()).Where(s => (long)s.Value["id"] == charId))
				{
					slot.Value["id"] = to;
				}
			}
			gamer.CharacterXp[to] = gamer.XpOf(charId);
			gamer.CharacterFusion[to] = gamer.FusionOf(charId);
			gamer.CharacterSkillLevel[to] = gamer.SkillLevelOf(charId);
			gamer.CharacterSouls[to] = gamer.SoulsOf(charId);
			foreach (var rune in gamer.Gear.Values.Where(r => r[1] == charId))
			{
				rune[1] = to;
			}
			RemoveCharacter(gamer, charId);
			if (character.EvoSoulId != 0)
			{
				gamer.Grant(BankConstants.ProductType.ESSENCE, character.EvoSoulId, 1);
			}
			return new JObject
			{
				["addCharaResult"] = new JObject { ["type"] = "evolve", ["charId"] = to, ["value"] = 1 },
				["soulId"] = character.EvoSoulId, ["from"] = charId, ["to"] = to, ["rewards"] = new JArray(),
				["modelUpdatedPatch"] = GamerModelPatch(gamer, Replace("/chars", gamer.CharsJson()), Replace("/gear", gamer.GearJson()), Replace("/souls", gamer.SoulsJson()), Replace("/decks", gamer.GamerJson()["decks"]))
			};
		}

		// A fully trained card that evolves no further is absolved once: its level cap rises to the
		// rarity's highest and its essence is given.
		JObject AbsolveCharacter(string token, GamerState gamer, JObject body)
		{
			long charId = (long)body["charId"];
			var character = OwnedCharacter(gamer, charId);
			if (character.EvolvesInto != 0 || gamer.Absolved.Contains(charId) || !FullyTrained(gamer, character))
			{
				throw new Refusal(CardRefused, "character " + charId + " cannot be absolved");
			}
			gamer.Absolved.Add(charId);
			if (character.EvoSoulId != 0)
			{
				gamer.Grant(BankConstants.ProductType.ESSENCE, character.EvoSoulId, 1);
			}
			return new JObject
			{
				["charId"] = charId, ["soulId"] = character.EvoSoulId, ["rewards"] = new JArray(),
				["modelUpdatedPatch"] = GamerModelPatch(gamer, Replace("/chars", gamer.CharsJson()), Replace("/souls", gamer.SoulsJson()))
			};
		}

		// Dismissed cards are sold for their dismiss gold; a card in a deck or a research stays.
		JObject DismissCharacters(string token, GamerState gamer, JObject body)
		{
			long[] ids = body["charIds"].ToObject<long[]>();
			var characters = ids.Distinct().Select(id => OwnedCharacter(gamer, id)).ToList();
			if (characters.Count == 0 || characters.Any(c => Busy(gamer, c.Id)))
			{
				throw new Refusal(CardRefused, "a character to dismiss is in a deck or a research");
			}
			var dismissed = new JArray();
			foreach (var character in characters)
			{
				RemoveCharacter(gamer, character.Id);
				gamer.Grant(BankConstants.ProductType.ITEM, MasterDataBuilder.GoldItemId, character.DismissGold);
				dismissed.Add(new JObject { ["charId"] = character.Id, ["gold"] = character.DismissGold });
			}
			return new JObject
			{
				["dismissed"] = dismissed, ["gold"] = characters.Sum(c => c.DismissGold),
				["modelUpdatedPatch"] = GamerModelPatch(gamer, Replace("/chars", gamer.CharsJson()), Replace("/gear", gamer.GearJson()), GoldOp(gamer))
			};
		}

		long[] OwnedRunes(GamerState gamer, JToken uuids)
		{
			long[] runes = uuids == null ? new long[0] : uuids.ToObject<long[]>();
			if (runes.Any(uuid => !gamer.Gear.ContainsKey(uuid)) || runes.Distinct().Count() != runes.Length)
			{
				throw new Refusal(CardRefused, "the gamer has no runes " + string.Join(",", runes));
			}
			return runes;
		}

		// The runes a character wears become the ones sent, one of each type, each fitting the card's
		// level, rarity, class and affinity; a rune worn by another character moves over.
		JObject RefreshRunes(string token, GamerState gamer, JObject body)
		{
			long charId = (long)body["charId"];
			var character = OwnedCharacter(gamer, charId);
			long[] uuids = OwnedRunes(gamer, body["uuids"]);
			int level = LevelOf(gamer, charId);
			var gear = uuids.Select(uuid => MasterDataBuilder.Tables.Gear[gamer.Gear[uuid][0]]).ToList();
			if (gear.Select(g => g.GearType).Distinct().Count() != gear.Count
				|| gear.Any(g => g.MinLevel > level || g.MinRarity > character.Rarity || (g.CardClass != 0 && g.CardClass != character.CardClass) || (g.Affinity != -1 && g.Affinity != character.Affinity)))
			{
				throw new Refusal(CardRefused, "the runes do not fit character " + charId);
			}
			var equipped = new JArray();
			foreach (var rune in gamer.Gear.Where(r => r.Value[1] == charId && !uuids.Contains(r.Key)))
			{
				rune.Value[1] = 0;
			}
			for (int i = 0; i < uuids.Length; i++)
			{
				long[] rune = gamer.Gear[uuids[i]];
				if (rune[1] != charId)
				{
					equipped.Add(new JObject { ["uuid"] = uuids[i], ["from"] = rune[1], ["to"] = charId });
				}
				rune[1] = charId;
				rune[2] = gear[i].GearType;
			}
			return new JObject { ["equipped"] = equipped, ["modelUpdatedPatch"] = GamerModelPatch(gamer, Replace("/chars", gamer.CharsJson()), Replace("/gear", gamer.GearJson())) };
		}

		JObject RemoveRunes(string token, GamerState gamer, JObject body)
		{
			var unequipped = new JArray();
			foreach (long uuid in OwnedRunes(gamer, body["uuids"]).Where(uuid => gamer.Gear[uuid][1] != 0))
			{
				unequipped.Add(new JObject { ["uuid"] = uuid, ["from"] = gamer.Gear[uuid][1] });
				gamer.Gear[uuid][1] = 0;
			}
			return new JObject { ["unequipped"] = unequipped, ["modelUpdatedPatch"] = GamerModelPatch(gamer, Replace("/chars", gamer.CharsJson()), Replace("/gear", gamer.GearJson())) };
		}

		// Two characters trade all their runes.
		JObject SwapRunes(string token, GamerState gamer, JObject body)
		{
			long[] chars = body["chars"].ToObject<long[]>();
			if (chars.Length != 2 || chars[0] == chars[1])
			{
				throw new Refusal(CardRefused, "a swap takes two characters");
			}
			OwnedCharacter(gamer, chars[0]);
			OwnedCharacter(gamer, chars[1]);
			var swapped = new JArray();
			foreach (var rune in gamer.Gear.Where(r => r.Value[1] == chars[0] || r.Value[1] == chars[1]).ToList())
			{
				long to = rune.Value[1] == chars[0] ? chars[1] : chars[0];
				swapped.Add(new JObject { ["uuid"] = rune.Key, ["from"] = rune.Value[1], ["to"] = to });
				rune.Value[1] = to;
			}
			return new JObject { ["swapped"] = swapped, ["modelUpdatedPatch"] = GamerModelPatch(gamer, Replace("/chars", gamer.CharsJson()), Replace("/gear", gamer.GearJson())) };
		}

		// Runes no one wears are sold for their sell value.
		JObject SellRunes(string token, GamerState gamer, JObject body)
		{
			long[] uuids = OwnedRunes(gamer, body["uuids"]);
			if (uuids.Length == 0 || uuids.Any(uuid => gamer.Gear[uuid][1] != 0))
			{
				throw new Refusal(CardRefused, "a rune to sell is worn");
			}
			int gold = uuids.Sum(uuid => MasterDataBuilder.Tables.Gear[gamer.Gear[uuid][0]].SellValue);
			foreach (long uuid in uuids)
			{
				gamer.Gear.Remove(uuid);
			}
			gamer.Grant(BankConstants.ProductType.ITEM, MasterDataBuilder.GoldItemId, gold);
			return new JObject { ["ids"] = new JArray(uuids), ["gold"] = gold, ["modelUpdatedPatch"] = GamerModelPatch(gamer, Replace("/gear", gamer.GearJson()), GoldOp(gamer)) };
		}

		// Each essence sent fills the character's vessel of its stat, once, if it meets the vessel's
		// rarity, class and affinity (the character's soul fusion); all six filled awaken the card.
		JObject SacrificeEssences(string token, GamerState gamer, JObject body)
		{
			long charId = (long)body["charId"];
			var character = OwnedCharacter(gamer, charId);
			var vessels = gamer.SoulsOf(charId);
			var sent = ((JArray)body["soul"]).Select(s => new { stat = (int)s["stat"], id = (long)s["id"] }).ToList();
			SoulFusion fusion = null;
			if (MasterDataBuilder.Tables.SoulFusion != null)
			{
				MasterDataBuilder.Tables.SoulFusion.TryGetValue(character.SoulFusionId, out fusion);
			}
			foreach (var group in sent.GroupBy(s => s.id))
			{
				int owned;
				if (!gamer.Souls.TryGetValue(group.Key, out owned) || owned < group.Count() || !MasterDataBuilder.Tables.Souls.ContainsKey(group.Key))
				{
					throw new Refusal(CardRefused, "the gamer has too few essences " + group.Key);
				}
			}
			if (sent.Count == 0 || sent.Any(s => s.stat < 1 || s.stat > 6 || vessels.ContainsKey(s.stat.ToString()) || !Fits(fusion, s.stat, MasterDataBuilder.Tables.Souls[s.id])) || sent.Select(s => s.stat).Distinct().Count() != sent.Count)
			{
				throw new Refusal(CardRefused, "the essences do not fit the vessels of character " + charId);
			}
			foreach (var s in sent)
			{
				gamer.Souls[s.id]--;
				vessels[s.stat.ToString()] = s.id;
			}
			return new JObject
			{
				["soulId"] = sent[0].id, ["sacrificed"] = JArray.FromObject(sent.Select(s => new { s.stat, s.id })), ["awaken"] = vessels.Count == 6,
				["modelUpdatedPatch"] = GamerModelPatch(gamer, Replace("/chars", gamer.CharsJson()), Replace("/souls", gamer.SoulsJson()))
			};
		}

		static bool Fits(SoulFusion fusion, int stat, Souls soul)
		{
			if (fusion == null)
			{
				return true;
			}
			var type = (CharacterConstants.StatsType)stat;
			long classReq = fusion.GetClassRequirement(type), affinityReq = fusion.GetAffinityRequirement(type);
			return soul.Rarity >= fusion.GetRarityRequirement(type) && (classReq <= 0 || soul.CardClass == classReq) && (affinityReq == -1 || soul.Affinity == affinityReq);
		}

		// Essences are sold one for each time their id is sent, for their sell value.
		JObject SellEssences(string token, GamerState gamer, JObject body)
		{
			long[] ids = body["soulIds"].ToObject<long[]>();
			int gold = Sell(gamer, gamer.Souls, ids, 0, id => MasterDataBuilder.Tables.Souls[id].SellValue);
			return new JObject { ["ids"] = new JArray(ids), ["gold"] = gold, ["modelUpdatedPatch"] = GamerModelPatch(gamer, Replace("/souls", gamer.SoulsJson()), GoldOp(gamer)) };
		}

		// Takes one of each id sent from what the gamer owns, but the one it keeps in use, and pays the ids' sell value.
		int Sell(GamerState gamer, Dictionary<long, int> owned, long[] ids, long inUse, Func<long, int> sellValue)
		{
			foreach (var group in ids.GroupBy(id => id))
			{
				int count;
				if (!owned.TryGetValue(group.Key, out count) || count - (group.Key == inUse ? 1 : 0) < group.Count())
				{
					throw new Refusal(CardRefused, "the gamer cannot sell " + group.Count() + " of " + group.Key);
				}
			}
			if (ids.Length == 0)
			{
				throw new Refusal(CardRefused, "nothing to sell");
			}
			int gold = ids.Sum(sellValue);
			foreach (long id in ids)
			{
				owned[id]--;
			}
			gamer.Grant(BankConstants.ProductType.ITEM, MasterDataBuilder.GoldItemId, gold);
			return gold;
		}

		// Extra inventory slots cost the purchase's premium price (EVBERA), taken from the gamer's premium currency.
		JObject BuySlots(GamerState gamer, PurchaseConstants.PurchaseTypes type, string slots, string maxKey)
		{
			var purchase = MasterDataBuilder.Tables.Purchase[(long)type];
			int bought;
			gamer.ExtraSlots.TryGetValue(slots, out bought);
			if (bought + purchase.Quantity > int.Parse(MasterDataBuilder.Tables.KeyValue.First(k => k.Key == maxKey).Value))
			{
				throw new Refusal(CardRefused, "no more " + slots + " slots to buy");
			}
			if (purchase.EvberaCost > gamer.Evbera)
			{
				throw new Refusal(NotEnoughFunds, "not enough EVBERA for " + slots + " slots");
			}
			gamer.Evbera -= purchase.EvberaCost;
			gamer.ExtraSlots[slots] = bought + purchase.Quantity;
			return new JObject { ["modelUpdatedPatch"] = GamerModelPatch(gamer, Replace("/extraSlots", JObject.FromObject(gamer.ExtraSlots))) };
		}

		JObject SetPrimaryCardBack(string token, GamerState gamer, JObject body)
		{
			long id = (long)body["id"];
			int owned;
			if (!gamer.CardBacks.TryGetValue(id, out owned) || owned < 1)
			{
				throw new Refusal(CardRefused, "the gamer has no card back " + id);
			}
			long from = gamer.PrimaryBack;
			gamer.PrimaryBack = id;
			return new JObject { ["from"] = from, ["to"] = id, ["modelUpdatedPatch"] = GamerModelPatch(gamer, Replace("/primaryBack", id)) };
		}

		// Card backs are sold for their sell value; the one in use stays.
		JObject SellCardBacks(string token, GamerState gamer, JObject body)
		{
			long[] ids = body["ids"].ToObject<long[]>();
			int gold = Sell(gamer, gamer.CardBacks, ids, gamer.PrimaryBack, id => MasterDataBuilder.Tables.CardBacks[id].SellValue);
			return new JObject { ["ids"] = new JArray(ids), ["gold"] = gold, ["modelUpdatedPatch"] = GamerModelPatch(gamer, Replace("/cardbacks", gamer.CardBacksJson()), GoldOp(gamer)) };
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
			return new JObject { ["modelUpdatedPatch"] = GamerModelPatch(gamer, Replace("/decks", decks)) };
		}

		// Each level costs the xp up to the next level times the rarity's training multiplier, in gold.
		JObject TrainCharacter(string token, GamerState gamer, JObject body)
		{
			long charId = (long)body["charId"];
			int levelCount = (int)body["levelCount"];
			if (!gamer.Characters.Contains(charId) || levelCount < 1)
			{
				throw new Refusal(CardRefused, "cannot train character " + charId);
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
					throw new Refusal(CardRefused, "character " + charId + " is at its highest level");
				}
				cost += (next.Xp - xp) * mult;
				xp = next.Xp;
				level = next.Level;
			}
			if (cost > gamer.Gold)
			{
				throw new Refusal(NotEnoughFunds, "not enough gold");
			}
			gamer.Grant(BankConstants.ProductType.ITEM, MasterDataBuilder.GoldItemId, -cost);
			gamer.CharacterXp[charId] = xp;
			return new JObject
			{
				["charId"] = charId,
				["cost"] = cost,
				["xpBefore"] = xpBefore,
				["xpAfter"] = xp,
				["modelUpdatedPatch"] = GamerModelPatch(gamer, Replace("/chars/" + charId + "/xp", xp), GoldOp(gamer))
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
					CollectionModel(gamer))
			};
		}

		// The gamer's collection as a model patch's change: the cards recorded and each board's checked, claimable and claimed cards.
		static Tuple<string, long, JObject[]> CollectionModel(GamerState gamer)
		{
			JObject collection = gamer.CollectionJson();
			var changes = new List<JObject> { Replace("/records", collection["records"]) };
			foreach (JProperty board in ((JObject)collection["puzzle"]).Properties())
			{
				changes.AddRange(((JObject)board.Value).Properties().Select(p => Replace("/puzzle/" + board.Name + "/" + p.Name, p.Value)));
			}
			return Tuple.Create("GamerCollection", gamer.Id, changes.ToArray());
		}
	}
}
