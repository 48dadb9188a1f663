// Stand-in for the game server and CDN: the stage run. /stage/start takes the stage's energy and opens
// it with the chosen deck, /stage/refresh tells where the run stands (the next battle wave, or the clear
// with its stars, gold, xp and random drop once the battle is won), /stage/retreat gives the run up, /stage/complete
// hands out the rewards and records the progress, /stage/kickout drops the run.
using System;
using System.Collections.Generic;
using System.Linq;
using BridaFen.Pulse.Domain.BankModule.Constants;
using BridaFen.Pulse.Domain.Networking.Requests;
using BridaFen.Pulse.Domain.StageModule.Constants;
using Newtonsoft.Json.Linq;

namespace Pulse.GameServer
{
	public partial class GamerState
	{
		public const int StageOpen = 0;
		public const int StageWon = 1;
		public const int StageLost = 2;
		public const int StatusCleared = 1;

		public long StageDifficulty;
		public int StageState;
		public int StageWave;
		public int StageRounds;
		public int StageDeck;
		public long LastClearedStageId;
		public long LastStartedStageId;
		// The wave whose battle is being fought (0 between battles).
		public long BattleWaveId;
		// The characters the open stage's battles captured so far.
		public List<long> StageCaptured = new List<long>();
		// The finished run's random drop (none for a lost one), decided when its results are first told (null until then).
		public List<ThriftMasterData.GachaBucket> StageDrops;
		// The persuasion's progress: each captured character's chance to join at its next persuasion.
		public Dictionary<long, double> Persuasion = new Dictionary<long, double>();
		// Stage id to its status and to its stars per difficulty.
		public Dictionary<long, int> StageStatus = new Dictionary<long, int>();
		public Dictionary<long, Dictionary<string, long>> StageStars = new Dictionary<long, Dictionary<string, long>>();
		public JObject StagesJson()
		{
			var stages = new JObject();
			foreach (var status in StageStatus)
			{
				Dictionary<string, long> stars;
				stages[status.Key.ToString()] = new JObject
				{
					["stageId"] = status.Key,
					["status"] = status.Value,
					["stars"] = JObject.FromObject(StageStars.TryGetValue(status.Key, out stars) ? stars : new Dictionary<string, long>())
				};
			}
			return stages;
		}

		public JObject PersuadeJson()
		{
			var chars = new JObject();
			foreach (var progress in Persuasion)
			{
				chars[progress.Key.ToString()] = new JObject { ["id"] = progress.Key, ["progress"] = progress.Value };
			}
			return chars;
		}

		// The regions the gamer has reached, by the status of their stages: cleared once each active stage is, else in progress.
		public JObject RegionsJson()
		{
			var regions = new JObject();
			foreach (long regionId in StageStatus.Keys.Select(id => MasterDataBuilder.Tables.Stage[id].RegionId).Distinct())
			{
				bool cleared = MasterDataBuilder.Tables.Stage.Values.Where(s => s.RegionId == regionId && s.IsActive)
					.All(s => StageStatus.TryGetValue(s.Id, out int status) && status == StatusCleared);
				regions[regionId.ToString()] = new JObject { ["regionId"] = regionId, ["status"] = cleared ? StatusCleared : (int)StageConstants.ProgressStatusType.IN_PROGRESS };
			}
			return regions;
		}

		public long StarsFor(long stageId, long difficulty)
		{
			Dictionary<string, long> stars;
			long count;
			return StageStars.TryGetValue(stageId, out stars) && stars.TryGetValue(difficulty.ToString(), out count) ? count : 0;
		}

		// The stars a won run earns: three within the info's three-star rounds, two within its two-star rounds, else one.
		public int EarnedStars(ThriftMasterData.StageInfo info)
		{
			return StageRounds <= info.ThreeStarRoundNumber ? 3 : StageRounds <= info.TwoStarRoundNumber ? 2 : 1;
		}

		// What the finished run pays of the stage's gold and xp: a won one by its stars' multipliers, a lost one the defeat share.
		public Tuple<double, double> RewardMultipliers(ThriftMasterData.StageInfo info)
		{
			if (StageState != StageWon)
			{
				return Tuple.Create(info.DefeatGoldRate, info.DefeatXPRate);
			}
			int stars = EarnedStars(info);
			return stars == 3 ? Tuple.Create(info.ThreeStarGoldMult, info.ThreeStarXpMult) : stars == 2 ? Tuple.Create(info.TwoStarGoldMult, info.TwoStarXpMult) : Tuple.Create(1.0, 1.0);
		}
	}

	public partial class GameServer
	{
		void WorldEndpoints()
		{
			endpoints.Add(Route(new StageInitRequest(0, 0, 0, false).Path), StartStage);
			endpoints.Add(Route(new StageRefreshRequest().Path), (token, gamer, body) => new JObject { ["events"] = StageEvents(gamer), ["modelUpdatedPatch"] = StagePatch(gamer) });
			endpoints.Add(Route(new StageRetreatRequest().Path), RetreatStage);
			endpoints.Add(Route(new StageCompleteRequest().Path), CompleteStage);
			endpoints.Add(Route(new StageKickoutRequest().Path), (token, gamer, body) =>
			{
				gamer.CurrentStageId = 0;
				return new JObject { ["modelUpdatedPatch"] = StagePatch(gamer) };
			});
		}

		// The client answers StageNotActive with a kickout.
		const int StageNotActive = 1013001;
		const int StageMissing = 1013002;
		const int StageLocked = 1013003;
		const int DeckUnfit = 1013004;
		const int EnergyShort = 1013005;
		const int StageNotFinished = 1013006;

		// The stage that unlocks this one, as the served Stage table has it (0 for none).
		static long Prerequisite(long stageId)
		{
			return MasterDataBuilder.Tables.Stage[stageId].UnlockedBy.FirstOrDefault();
		}

		JObject StartStage(string token, GamerState gamer, JObject body)
		{
			long stageId = (long)body["stageId"];
			long difficulty = (long)body["difficulty"];
			int deckId = (int)body["deckId"];
			var info = MasterDataBuilder.FindStageInfo(stageId, difficulty);
			if (info == null)
			{
				throw new Refusal(StageMissing, "no stage " + stageId + " on difficulty " + difficulty);
			}
			long before = Prerequisite(stageId);
			if (before != 0 && gamer.StarsFor(before, difficulty) == 0)
			{
				throw new Refusal(StageLocked, "stage " + stageId + " is locked");
			}
			List<long> deck = gamer.DeckCards(deckId);
			if (deck.Count == 0 || deck.Count > info.DeckSize)
			{
				throw new Refusal(DeckUnfit, "deck " + deckId + " does not fit stage " + stageId);
			}
			// The world's running event reward scales the cost, as the client's EventRepository.GetEnergyCost does.
			var reward = MasterDataBuilder.Tables.EventReward.Values.FirstOrDefault(r => r.WorldId == MasterDataBuilder.Tables.Stage[stageId].WorldId && r.IsActive);
			int cost = reward == null || reward.EnergyMult <= 0 ? info.EnergyCost : (int)Math.Max(1, Math.Floor(info.EnergyCost * reward.EnergyMult));
			if (gamer.Energy(Now()) < cost)
			{
				throw new Refusal(EnergyShort, "not enough energy");
			}
			gamer.TakeEnergy(cost, Now());
			gamer.CurrentStageId = stageId;
			gamer.LastStartedStageId = stageId;
			gamer.StageCaptured.Clear();
			gamer.StageDrops = null;
			gamer.StageDifficulty = difficulty;
			gamer.StageDeck = deckId;
			gamer.StageState = GamerState.StageOpen;
			gamer.StageWave = 1;
			gamer.StageRounds = 0;
			var events = new JArray { new JObject { ["type"] = 1, ["contents"] = new JObject { ["stageId"] = stageId } } };
			foreach (JToken e in StageEvents(gamer))
			{
				events.Add(e);
			}
			return new JObject { ["events"] = events, ["modelUpdatedPatch"] = StagePatch(gamer) };
		}

		// What a stage run changes in the client's models: the gamer's stage, energy, currencies and cards,
		// the run itself, the progress and the collection.
		static JObject StagePatch(GamerState gamer)
		{
			JObject models = gamer.GamerJson();
			var run = gamer.CurrentStageJson().Properties().Where(p => p.Name != "_id").Select(p => Replace("/" + p.Name, p.Value));
			var progress = gamer.ProgressJson().Properties().Where(p => p.Name != "_id").Select(p => Replace("/" + p.Name, p.Value));
			return ModelPatch(
				Tuple.Create("Gamer", gamer.Id, new[] { "stage", "stats", "items", "chars", "highestStage" }.Select(name => Replace("/" + name, models[name])).ToArray()),
				Tuple.Create("GamerCurrentStage", gamer.Id, run.ToArray()),
				Tuple.Create("GamerProgress", gamer.Id, progress.ToArray()),
				CollectionModel(gamer));
		}

		// Where the run stands: its battle wave while open, the clear with its rewards once won, the failure once lost.
		JArray StageEvents(GamerState gamer)
		{
			if (gamer.CurrentStageId == 0)
			{
				return new JArray();
			}
			var info = MasterDataBuilder.FindStageInfo(gamer.CurrentStageId, gamer.StageDifficulty);
			// The results open on the deck leader's cut-in, won or lost; a won stage's stars follow.
			var cutin = new JObject { ["type"] = 11, ["contents"] = new JObject { ["cutinType"] = gamer.StageState == GamerState.StageLost ? 3 : 1, ["charId"] = gamer.DeckCards(gamer.StageDeck).FirstOrDefault() } };
			if (gamer.StageState == GamerState.StageOpen)
			{
				var wave = MasterDataBuilder.Tables.StageWaves.First(w => w.StageId == gamer.CurrentStageId && w.Difficulty == gamer.StageDifficulty && w.WaveNum == gamer.StageWave);
				return new JArray { new JObject { ["type"] = 4, ["contents"] = new JObject { ["waveNum"] = wave.WaveNum, ["waveId"] = wave.WaveId } } };
			}
			var multi = gamer.RewardMultipliers(info);
			int gold = (int)(info.GoldReward * multi.Item1), xpReward = (int)(info.XpReward * multi.Item2);
			var chars = new JArray();
			foreach (long id in gamer.DeckCards(gamer.StageDeck))
			{
				// Each card's level and cap before and after the run, as the result's XP bars read them.
				long xp = gamer.XpOf(id), gained = xp + xpReward;
				int limit = LevelMaxOf(gamer, OwnedCharacter(gamer, id)), level = LevelAt(xp), levelAfter = Math.Min(limit, LevelAt(gained));
				chars.Add(new JObject { ["id"] = id, ["isLevelUp"] = levelAfter > level,
					["before"] = new JObject { ["xp"] = xp, ["level"] = level, ["levelLimit"] = limit },
					["after"] = new JObject { ["xp"] = gained, ["level"] = levelAfter, ["levelLimit"] = limit } });
			}
			var stage = MasterDataBuilder.Tables.Stage[gamer.CurrentStageId];
			// The failure carries the stage's result uncleared, with the defeat share: the battle reads clears and failures alike.
			var result = new JObject
			{
				["clearStageResult"] = new JObject { ["stageId"] = gamer.CurrentStageId, ["regionId"] = stage.RegionId, ["worldId"] = stage.WorldId, ["stageCleared"] = false },
				["gold"] = new JObject { ["amount"] = gold, ["multi"] = multi.Item1 },
				["xp"] = new JObject { ["amount"] = xpReward, ["multi"] = multi.Item2 },
				["chars"] = chars
			};
			// The results are told once: then a won run's random drop is decided, by its stage's chance one product of the
			// stage's drop offer, and the gold is paid, as the results read the gamer's gold with it.
			if (gamer.StageDrops == null)
			{
				gamer.StageDrops = new List<ThriftMasterData.GachaBucket>();
				ThriftMasterData.GachaOffer offer;
				if (gamer.StageState == GamerState.StageWon && gachaRandom.Next(100) < info.RndGachaProbability && MasterDataBuilder.Tables.GachaOffer.TryGetValue(info.RndGachaOfferId, out offer))
				{
					gamer.StageDrops.Add(Draw(offer));
				}
				gamer.Grant(BankConstants.ProductType.ITEM, MasterDataBuilder.GoldItemId, gold);
			}
			if (gamer.StageState == GamerState.StageLost)
			{
				return new JArray { cutin, new JObject { ["type"] = 3, ["contents"] = result } };
			}
			int stars = gamer.EarnedStars(info);
			long before = gamer.StarsFor(gamer.CurrentStageId, gamer.StageDifficulty);
			// The region is cleared once each of its stages has a star on this difficulty, this clear counted.
			bool regionCleared = MasterDataBuilder.Tables.Stage.Values.Where(s => s.RegionId == stage.RegionId && s.IsActive)
				.All(s => s.Id == gamer.CurrentStageId || gamer.StarsFor(s.Id, gamer.StageDifficulty) > 0);
			var cleared = (JObject)result["clearStageResult"];
			cleared["stageCleared"] = true;
			cleared["stageFirstClear"] = before == 0;
			cleared["regionCleared"] = regionCleared;
			cleared["regionFirstClear"] = regionCleared && before == 0;
			result["stars"] = new JObject { ["earned"] = stars, ["growth"] = Math.Max(0, stars - before) };
			var events = new JArray { cutin, new JObject { ["type"] = 13, ["contents"] = new JObject { ["stars"] = stars } }, new JObject { ["type"] = 2, ["contents"] = result } };
			if (gamer.StageDrops.Count > 0)
			{
				events.Add(new JObject { ["type"] = 12, ["contents"] = new JObject { ["randomDrop"] = new JArray(gamer.StageDrops.Select(RewardResultJson)), ["randomDropExtra"] = new JArray() } });
			}
			return events;
		}

		JObject RetreatStage(string token, GamerState gamer, JObject body)
		{
			if (gamer.CurrentStageId != 0 && gamer.StageState == GamerState.StageOpen)
			{
				gamer.StageState = GamerState.StageLost;
				gamer.BattleWaveId = 0;
			}
			return new JObject { ["events"] = StageEvents(gamer), ["modelUpdatedPatch"] = StagePatch(gamer) };
		}

		// Closes the run: a won one pays what its clear event showed (its drop too) and records the stars, a lost one the defeat share of gold and xp.
		JObject CompleteStage(string token, GamerState gamer, JObject body)
		{
			if (gamer.CurrentStageId == 0)
			{
				throw new Refusal(StageNotActive, "no stage is active");
			}
			if (gamer.StageState == GamerState.StageOpen)
			{
				throw new Refusal(StageNotFinished, "stage not finished");
			}
			// The results are told first if the client has not asked for them.
			StageEvents(gamer);
			var info = MasterDataBuilder.FindStageInfo(gamer.CurrentStageId, gamer.StageDifficulty);
			if (gamer.StageState == GamerState.StageWon)
			{
				int stars = gamer.EarnedStars(info);
				Dictionary<string, long> earned;
				if (!gamer.StageStars.TryGetValue(gamer.CurrentStageId, out earned))
				{
					gamer.StageStars[gamer.CurrentStageId] = earned = new Dictionary<string, long>();
				}
				earned[gamer.StageDifficulty.ToString()] = Math.Max(stars, gamer.StarsFor(gamer.CurrentStageId, gamer.StageDifficulty));
				gamer.StageStatus[gamer.CurrentStageId] = GamerState.StatusCleared;
				gamer.LastClearedStageId = gamer.CurrentStageId;
				foreach (var drop in gamer.StageDrops)
				{
					gamer.Grant((BankConstants.ProductType)drop.ProductType, drop.ProductId, drop.Quantity);
				}
			}
			foreach (long id in gamer.DeckCards(gamer.StageDeck))
			{
				gamer.CharacterXp[id] = gamer.XpOf(id) + (int)(info.XpReward * gamer.RewardMultipliers(info).Item2);
			}
			// A won stage persuades the characters its battles captured, each by its chance as the client's rate reads it
			// (1 is certain): the gamer's progress with it, at first its base friendliness. One that joins (one already held
			// fuses) starts again from its next base; one that does not grows by its growth, up to its most.
			var persuade = new JArray();
			foreach (long charId in gamer.StageState == GamerState.StageWon ? gamer.StageCaptured : new List<long>())
			{
				var character = MasterDataBuilder.Tables.Character[charId];
				double before;
				if (!gamer.Persuasion.TryGetValue(charId, out before))
				{
					before = character.BaseFriendliness;
				}
				bool success = captureRoll.NextDouble() < before;
				bool held = gamer.Characters.Contains(charId);
				double after = success ? character.NextBaseFriendliness : Math.Min(character.MaxFriendliness, before + character.FriendlinessGrowth);
				gamer.Persuasion[charId] = after;
				if (success)
				{
					gamer.Grant(BankConstants.ProductType.CHARACTER, charId, 1);
				}
				persuade.Add(new JObject
				{
					["success"] = success, ["charId"] = charId, ["maxFriendliness"] = character.MaxFriendliness, ["before"] = before, ["after"] = after,
					["addCharaResult"] = success ? new JObject { ["type"] = held ? "fusion" : "add", ["charId"] = charId, ["value"] = 1 } : null
				});
			}
			gamer.StageCaptured.Clear();
			gamer.CurrentStageId = 0;
			JObject patch = StagePatch(gamer);
			patch.Merge(ModelPatch(Tuple.Create("GamerPersuade", gamer.Id, new[] { Replace("/chars", gamer.PersuadeJson()) })));
			return new JObject { ["persuade"] = persuade, ["modelUpdatedPatch"] = patch };
		}
	}
}
