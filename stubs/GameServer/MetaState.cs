// Stand-in for the game server and CDN: the gamer's research, gift box and achievement slots.
using System.Collections.Generic;
using System.Linq;
using System;
using BridaFen.Pulse.Domain.BankModule.Constants;
using Newtonsoft.Json.Linq;
using ThriftMasterData;

namespace Pulse.GameServer
{
	public class ResearchProgress
	{
		public long Assigned;
		public int CompleteAt;
	}

	public class Gift
	{
		public long Id;
		public BankConstants.ProductType Type;
		public long Value;
		public int Quantity;
		public int ExpireAt;
		public string Msg;
		public int ReceivedAt;
	}

	public class AchievementSlot
	{
		public long Id;
		public int Record;
		public int Seen;
		public BridaFen.Pulse.Domain.AchievementModule.Constants.AchievementConstants.AchievementStatus Stat;
	}

	public class PinBoardState
	{
		public long Id;
		public BridaFen.Pulse.Domain.PinboardModule.Enums.PinBoardProgressStatus Stat;
		public List<AchievementSlot> Pins = new List<AchievementSlot>();
	}

	public partial class GamerState
	{
		public Dictionary<long, PinBoardState> PinBoards = new Dictionary<long, PinBoardState>();
		public List<long> ResearchCompleted = new List<long>();
		public Dictionary<long, ResearchProgress> ResearchInProgress = new Dictionary<long, ResearchProgress>();
		public Dictionary<int, AchievementSlot> Achievements = new Dictionary<int, AchievementSlot>();
		public List<long> ClaimedAchievements = new List<long>();
		public List<long> DismissedAchievements = new List<long>();
		public long NextGiftId = 3;
		// A new gamer finds a welcome gift of gold and one of gems in the gift box.
		public List<Gift> Gifts = new List<Gift>
		{
			new Gift { Id = 1, Type = BankConstants.ProductType.ITEM, Value = MasterDataBuilder.GoldItemId, Quantity = MasterDataBuilder.GoldGiftQuantity, ExpireAt = MasterDataBuilder.EndTime, Msg = "Welcome to the Frontier" },
			new Gift { Id = 2, Type = BankConstants.ProductType.ITEM, Value = MasterDataBuilder.GemItemId, Quantity = MasterDataBuilder.GemsGiftQuantity, ExpireAt = MasterDataBuilder.EndTime, Msg = "Welcome to the Frontier" }
		};

		public JObject ResearchJson()
		{
			var inProgress = new JObject();
			foreach (var entry in ResearchInProgress)
			{
				inProgress[entry.Key.ToString()] = new JObject { ["progress"] = 0, ["completeAt"] = entry.Value.CompleteAt, ["assigned"] = entry.Value.Assigned };
			}
			return new JObject { ["completed"] = new JArray(ResearchCompleted), ["inProgress"] = inProgress };
		}

		public JObject AchievementJson()
		{
			CheckAchievements();
			var slots = new JObject();
			foreach (var entry in Achievements)
			{
				slots[entry.Key.ToString()] = new JObject { ["id"] = entry.Value.Id, ["record"] = entry.Value.Record, ["seen"] = entry.Value.Seen, ["resetAt"] = 0, ["stat"] = (int)entry.Value.Stat };
			}
			return slots;
		}

		int AchievementRecord(Achievement achievement)
		{
			switch ((MasterDataBuilder.AchievementStat)achievement.Stat)
			{
				case MasterDataBuilder.AchievementStat.CharactersOwned: return Characters.Count;
				case MasterDataBuilder.AchievementStat.NewsRead: return ReadNews.Count;
				case MasterDataBuilder.AchievementStat.RunesOwned: return Gear.Count;
				case MasterDataBuilder.AchievementStat.EssencesOwned: return Souls.Values.Sum();
				default: return 0;
			}
		}

		// Fills each free slot with the next achievement it unlocks and measures the open ones.
		public void CheckAchievements()
		{
			foreach (var slot in MasterDataBuilder.Tables.Achievement.Select(a => a.Slot).Where(s => s > 0).Distinct())
			{
				AchievementSlot current;
				if (!Achievements.TryGetValue(slot, out current) || current.Stat == BridaFen.Pulse.Domain.AchievementModule.Constants.AchievementConstants.AchievementStatus.CLAIMED)
				{
					Achievement next = MasterDataBuilder.Tables.Achievement.FirstOrDefault(a => a.Slot == slot && !ClaimedAchievements.Contains(a.Id)
						&& !DismissedAchievements.Contains(a.Id) && (a.UnlockedBy == 0 || ClaimedAchievements.Contains(a.UnlockedBy)));
					if (next == null)
						continue;
					current = Achievements[slot] = new AchievementSlot { Id = next.Id };
				}
				if (current.Stat == BridaFen.Pulse.Domain.AchievementModule.Constants.AchievementConstants.AchievementStatus.OPEN)
				{
					Achievement achievement = MasterDataBuilder.Tables.Achievement.First(a => a.Id == current.Id);
					current.Record = Math.Min(AchievementRecord(achievement), achievement.Amount);
					if (current.Record >= achievement.Amount)
						current.Stat = BridaFen.Pulse.Domain.AchievementModule.Constants.AchievementConstants.AchievementStatus.COMPLETED;
				}
			}
		}

		// Pins the running boards and measures their open pins; a board whose pins are all claimed is completed.
		public void CheckPinBoards(int now)
		{
			foreach (var board in MasterDataBuilder.Tables.PinBoard.Values.Where(b => b.StartAt <= now && now < b.EndAt && !PinBoards.ContainsKey(b.Id)))
			{
				PinBoards[board.Id] = new PinBoardState { Id = board.Id, Pins = board.AchievementIds.Select(id => new AchievementSlot { Id = id }).ToList() };
			}
			foreach (var board in PinBoards.Values.Where(b => b.Stat == BridaFen.Pulse.Domain.PinboardModule.Enums.PinBoardProgressStatus.OPEN))
			{
				foreach (var pin in board.Pins.Where(p => p.Stat == BridaFen.Pulse.Domain.AchievementModule.Constants.AchievementConstants.AchievementStatus.OPEN))
				{
					Achievement achievement = MasterDataBuilder.Tables.Achievement.First(a => a.Id == pin.Id);
					pin.Record = Math.Min(AchievementRecord(achievement), achievement.Amount);
					if (pin.Record >= achievement.Amount)
						pin.Stat = BridaFen.Pulse.Domain.AchievementModule.Constants.AchievementConstants.AchievementStatus.COMPLETED;
				}
				if (board.Pins.All(p => p.Stat == BridaFen.Pulse.Domain.AchievementModule.Constants.AchievementConstants.AchievementStatus.CLAIMED))
					board.Stat = BridaFen.Pulse.Domain.PinboardModule.Enums.PinBoardProgressStatus.COMPLETED;
			}
		}

		public JObject PinBoardJson()
		{
			CheckPinBoards((int)DateTimeOffset.UtcNow.ToUnixTimeSeconds());
			var boards = new JObject();
			foreach (var board in PinBoards.Values)
			{
				var pins = new JArray(board.Pins.Select(p => new JObject { ["id"] = p.Id, ["record"] = p.Record, ["seen"] = p.Seen, ["resetAt"] = 0, ["stat"] = (int)p.Stat }));
				boards[board.Id.ToString()] = new JObject { ["id"] = board.Id, ["achievements"] = pins, ["seen"] = 0, ["stat"] = (int)board.Stat };
			}
			return boards;
		}

		public JArray GiftsJson(int now)
		{
			return new JArray(Gifts.Where(g => g.ExpireAt > now).Select(GiftJson));
		}

		public static JObject GiftJson(Gift g)
		{
			return new JObject { ["id"] = g.Id, ["type"] = (int)g.Type, ["value"] = g.Value, ["quantity"] = g.Quantity, ["expireAt"] = g.ExpireAt, ["msg"] = g.Msg, ["receivedAt"] = g.ReceivedAt };
		}
	}
}
