// Stand-in for the game server and CDN: research, gifts, news and achievements, from what each
// request carries and the gamer's state; changes reach the client as patches of its Gamer and GamerSub.
using System;
using System.Collections.Generic;
using System.Linq;
using BridaFen.Pulse.Domain.AchievementModule.Constants;
using BridaFen.Pulse.Domain.BankModule.Constants;
using BridaFen.Pulse.Domain.Networking.Requests;
using BridaFen.Pulse.Domain.ResearchModule.Constants;
using Newtonsoft.Json.Linq;
using ThriftMasterData;

namespace Pulse.GameServer
{
	public partial class GameServer
	{
		void MetaEndpoints()
		{
			endpoints.Add(Route(new ResearchAssignRequest(0, 0).Path), AssignResearch);
			endpoints.Add(Route(new ResearchCompleteRequest(0).Path), CompleteResearch);
			endpoints.Add(Route(new ResearchRemoveRequest(0).Path), RemoveResearch);
			endpoints.Add(Route(new GetAllGiftsRequest().Path), (token, gamer, body) => new JObject { ["gifts"] = gamer.GiftsJson(Now()), ["GamerSync"] = GiftSync(gamer) });
			endpoints.Add(Route(new ClaimGiftRequest(0).Path), (token, gamer, body) => ClaimGifts(gamer, gamer.Gifts.Where(g => g.Id == (long)body["claimId"]).ToList()));
			endpoints.Add(Route(new ClaimAllGiftsRequest().Path), (token, gamer, body) => ClaimGifts(gamer, gamer.Gifts.ToList()));
			endpoints.Add(Route(new NewsMarkReadRequest(null).Path), MarkNewsRead);
			endpoints.Add(Route(new AchievementCheckupRequests().Path), (token, gamer, body) => { var held = gamer.Achievements.Keys.ToList(); gamer.CheckAchievements(); return AchievementPatch(new JObject(), gamer, held); });
			endpoints.Add(Route(new AchievementClaimRequests(AchievementConstants.AchievementType.EASY).Path), (token, gamer, body) => ClaimAchievements(gamer, new[] { (int)body["slot"] }));
			endpoints.Add(Route(new AchievementClaimAllRequests().Path), (token, gamer, body) => ClaimAchievements(gamer, gamer.Achievements.Where(a => a.Value.Stat == AchievementConstants.AchievementStatus.COMPLETED).Select(a => a.Key).ToArray()));
			endpoints.Add(Route(new PinBoardCheckupRequest().Path), (token, gamer, body) => { gamer.CheckPinBoards(Now()); return MetaPatch(new JObject(), gamer, true, "pinBoard"); });
			endpoints.Add(Route(new PinBoardClaimRequest(0, 0).Path), ClaimPin);
			endpoints.Add(Route(new PinBoardClaimBoardRequest(0).Path), ClaimPinBoard);
			endpoints.Add(Route(new AchievementDismissRequests(AchievementConstants.AchievementType.EASY).Path), DismissAchievement);
		}

		// Adds to the answer a patch that replaces the named top-level fields of the client's Gamer.
		static JObject MetaPatch(JObject answer, GamerState gamer, bool changed, params string[] fields)
		{
			if (changed)
			{
				JObject json = gamer.GamerJson();
				var changes = new List<JObject>();
				foreach (string field in fields)
					changes.Add(Replace("/" + field, json[field]));
				answer["modelUpdatedPatch"] = GamerModelPatch(gamer, changes.ToArray());
			}
			return answer;
		}

		// Adds to the answer an achievement change that keeps the client's slot objects, which its Gamer
		// linked to the master data as it was loaded: each slot the client held is patched field by field
		// or removed once gone, a new slot is added; the other fields named are replaced whole.
		static JObject AchievementPatch(JObject answer, GamerState gamer, List<int> held, params string[] fields)
		{
			JObject slots = gamer.AchievementJson();
			var changes = fields.Select(field => Replace("/" + field, gamer.GamerJson()[field])).ToList();
			changes.AddRange(held.Where(slot => slots[slot.ToString()] == null).Select(slot => new JObject { ["op"] = "remove", ["path"] = "/achievement/" + slot }));
			foreach (JProperty slot in slots.Properties())
			{
				if (held.Contains(int.Parse(slot.Name)))
					changes.AddRange(((JObject)slot.Value).Properties().Select(value => Replace("/achievement/" + slot.Name + "/" + value.Name, value.Value)));
				else
					changes.Add(new JObject { ["op"] = "add", ["path"] = "/achievement/" + slot.Name, ["value"] = slot.Value });
			}
			answer["modelUpdatedPatch"] = GamerModelPatch(gamer, changes.ToArray());
			return answer;
		}

		JObject AssignResearch(string token, GamerState gamer, JObject body)
		{
			long researchId = (long)body["researchId"];
			long charId = (long)body["charId"];
			Research research;
			if (!MasterDataBuilder.Tables.Research.TryGetValue(researchId, out research))
				throw new Refusal(4001, "no research " + researchId);
			if (gamer.ResearchCompleted.Contains(researchId) || gamer.ResearchInProgress.ContainsKey(researchId))
				throw new Refusal(4002, "research " + researchId + " is done or running");
			if (research.Requires.Any(r => !gamer.ResearchCompleted.Contains(r)))
				throw new Refusal(4003, "research " + researchId + " is locked");
			if (!gamer.Characters.Contains(charId) || gamer.ResearchInProgress.Values.Any(p => p.Assigned == charId))
				throw new Refusal(4004, "character " + charId + " is not free");
			if (gamer.ResearchInProgress.Keys.Any(id => MasterDataBuilder.Tables.Research[id].Tree == research.Tree))
				throw new Refusal(4005, "tree " + research.Tree + " already researches");
			gamer.ResearchInProgress[researchId] = new ResearchProgress { Assigned = charId, CompleteAt = Now() + (int)(research.Duration * 3600) };
			return MetaPatch(new JObject(), gamer, true, "research");
		}

		JObject CompleteResearch(string token, GamerState gamer, JObject body)
		{
			long researchId = (long)body["researchId"];
			ResearchProgress progress;
			if (!gamer.ResearchInProgress.TryGetValue(researchId, out progress) || progress.CompleteAt > Now())
				throw new Refusal(4006, "research " + researchId + " is not finished");
			Research research = MasterDataBuilder.Tables.Research[researchId];
			gamer.ResearchInProgress.Remove(researchId);
			gamer.ResearchCompleted.Add(researchId);
			if (research.EffectType == (int)ResearchConstants.EffectType.ENERGY)
				gamer.ExtraEnergy += (int)research.EffectParam;
			var answer = new JObject { ["researchId"] = researchId, ["effectType"] = research.EffectType, ["effectParam"] = research.EffectParam };
			return MetaPatch(answer, gamer, true, "research", "stats");
		}

		JObject RemoveResearch(string token, GamerState gamer, JObject body)
		{
			return MetaPatch(new JObject(), gamer, gamer.ResearchInProgress.Remove((long)body["researchId"]), "research");
		}

		static JObject GiftSync(GamerState gamer)
		{
			return new JObject { ["giftCount"] = gamer.Gifts.Count(g => g.ExpireAt > Now()) };
		}

		// Claims the gifts that have not expired; none left to claim answers an empty result, as the gift box expects.
		JObject ClaimGifts(GamerState gamer, List<Gift> gifts)
		{
			var claimed = new JArray();
			foreach (Gift gift in gifts.Where(g => g.ExpireAt > Now()))
			{
				gamer.Grant(gift.Type, gift.Value, gift.Quantity);
				gamer.Gifts.Remove(gift);
				claimed.Add(new JObject { ["id"] = gift.Id, ["quantity"] = gift.Quantity, ["productType"] = (int)gift.Type, ["productId"] = gift.Value });
			}
			return MetaPatch(new JObject { ["giftClaimedResult"] = claimed, ["GamerSync"] = GiftSync(gamer) }, gamer, true, "items", "chars");
		}

		JObject MarkNewsRead(string token, GamerState gamer, JObject body)
		{
			foreach (long id in body["ids"].Values<long>())
			{
				if (MasterDataBuilder.Tables.News.ContainsKey(id) && !gamer.ReadNews.Contains(id))
					gamer.ReadNews.Add(id);
			}
			return new JObject { ["modelUpdatedPatch"] = ModelPatch(Tuple.Create("GamerSub", gamer.Id, new[] { Replace("/news", new JArray(gamer.ReadNews)) })) };
		}

		JObject ClaimAchievements(GamerState gamer, int[] slots)
		{
			var held = gamer.Achievements.Keys.ToList();
			gamer.CheckAchievements();
			var claimed = new JObject();
			foreach (int slot in slots)
			{
				AchievementSlot current;
				if (!gamer.Achievements.TryGetValue(slot, out current) || current.Stat != AchievementConstants.AchievementStatus.COMPLETED)
					throw new Refusal(4301, "achievement slot " + slot + " is not completed");
				Achievement achievement = MasterDataBuilder.Tables.Achievement.First(a => a.Id == current.Id);
				JArray rewards = GrantReward(gamer, achievement.RewardId);
				current.Stat = AchievementConstants.AchievementStatus.CLAIMED;
				gamer.ClaimedAchievements.Add(current.Id);
				claimed[slot.ToString()] = new JObject { ["id"] = current.Id, ["rewards"] = rewards };
			}
			return AchievementPatch(new JObject { ["claimed"] = claimed }, gamer, held, "items", "chars");
		}

		JArray GrantReward(GamerState gamer, long rewardId)
		{
			var rewards = new JArray();
			foreach (Reward reward in MasterDataBuilder.Tables.Reward.Where(r => r.RewardId == rewardId))
			{
				gamer.Grant((BankConstants.ProductType)reward.ProductType, reward.ProductId, reward.Quantity);
				rewards.Add(new JObject { ["productType"] = reward.ProductType, ["productId"] = reward.ProductId, ["quantity"] = reward.Quantity });
			}
			return rewards;
		}

		PinBoardState PinBoard(GamerState gamer, JObject body)
		{
			PinBoardState board;
			gamer.CheckPinBoards(Now());
			if (!gamer.PinBoards.TryGetValue((long)body["pinBoardId"], out board))
				throw new Refusal(4401, "no pin board " + body["pinBoardId"]);
			return board;
		}

		JObject ClaimPin(string token, GamerState gamer, JObject body)
		{
			PinBoardState board = PinBoard(gamer, body);
			int slot = (int)body["achievementSlot"];
			if (slot < 0 || slot >= board.Pins.Count || board.Pins[slot].Stat != AchievementConstants.AchievementStatus.COMPLETED)
				throw new Refusal(4402, "pin " + slot + " is not completed");
			AchievementSlot pin = board.Pins[slot];
			JArray rewards = GrantReward(gamer, MasterDataBuilder.Tables.Achievement.First(a => a.Id == pin.Id).RewardId);
			pin.Stat = AchievementConstants.AchievementStatus.CLAIMED;
			gamer.CheckPinBoards(Now());
			var claimed = new JObject { ["id"] = board.Id, ["achievement"] = new JObject { [slot.ToString()] = new JObject { ["id"] = pin.Id, ["rewards"] = rewards } } };
			return MetaPatch(new JObject { ["claimed"] = claimed }, gamer, true, "pinBoard", "items", "chars");
		}

		// The board's own reward is sent to the gift box.
		JObject ClaimPinBoard(string token, GamerState gamer, JObject body)
		{
			PinBoardState board = PinBoard(gamer, body);
			if (board.Stat != BridaFen.Pulse.Domain.PinboardModule.Enums.PinBoardProgressStatus.COMPLETED)
				throw new Refusal(4403, "pin board " + board.Id + " is not completed");
			var gifts = new List<Gift>();
			foreach (Reward reward in MasterDataBuilder.Tables.Reward.Where(r => r.RewardId == MasterDataBuilder.Tables.PinBoard[board.Id].RewardId))
			{
				gifts.Add(new Gift { Id = gamer.NextGiftId++, Type = (BankConstants.ProductType)reward.ProductType, Value = reward.ProductId, Quantity = reward.Quantity, ExpireAt = MasterDataBuilder.EndTime, Msg = "Pin board reward", ReceivedAt = Now() });
			}
			gamer.Gifts.AddRange(gifts);
			board.Stat = BridaFen.Pulse.Domain.PinboardModule.Enums.PinBoardProgressStatus.CLAIMED;
			var answer = new JObject { ["claim"] = new JArray(board.Id), ["gifts"] = new JArray(gifts.Select(GamerState.GiftJson)), ["GamerSync"] = GiftSync(gamer) };
			return MetaPatch(answer, gamer, true, "pinBoard");
		}

		JObject DismissAchievement(string token, GamerState gamer, JObject body)
		{
			int slot = (int)body["slot"];
			AchievementSlot current;
			if (!gamer.Achievements.TryGetValue(slot, out current) || current.Stat != AchievementConstants.AchievementStatus.OPEN)
				throw new Refusal(4302, "achievement slot " + slot + " is not open");
			var held = gamer.Achievements.Keys.ToList();
			gamer.DismissedAchievements.Add(current.Id);
			gamer.Achievements.Remove(slot);
			return AchievementPatch(new JObject(), gamer, held);
		}
	}
}
