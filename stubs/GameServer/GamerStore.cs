// Stand-in for the game server and CDN: the gamers, one per account token, kept in memory and made
// new on the account's first login.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace Pulse.GameServer
{
	public partial class GamerState
	{
		public long Id;
		public string Nickname = string.Empty;
		public int CreatedAt;
		public long Gold = 5000;
		public long Gems = 50;
		public int ExtraEnergy = 20;
		public List<long> Characters = new List<long>();
		// The first deck's characters, in slot order.
		public List<long> Deck
		{
			get { return DeckCards(1); }
		}
		public long CurrentStageId;
		public List<int> TutorialSteps = new List<int>();
		public List<long> ReadNews = new List<long>();

		public JObject GamerJson()
		{
			return new JObject
			{
				["_id"] = Id,
				["gamerTag"] = Id.ToString("D9"),
				["nickname"] = Nickname,
				["storeType"] = "android",
				["stage"] = new JObject { ["stageId"] = CurrentStageId, ["deckId"] = CurrentStageId == 0 ? 0 : StageDeck },
				["stats"] = new JObject { ["recoverAt"] = EnergyRecoverAt, ["pvpRecoverAt"] = BattleEnergyRecoverAt, ["extraEnergy"] = ExtraEnergy, ["extraPvp"] = ExtraPvp, ["overCharge"] = 0, ["pvpOverCharge"] = 0 },
				["cardbacks"] = CardBacksJson(),
				["primaryBack"] = PrimaryBack,
				["chars"] = CharsJson(),
				["decks"] = Decks,
				["souls"] = SoulsJson(),
				["gear"] = GearJson(),
				["highestStage"] = StageStatus.Where(stage => stage.Value == StatusCleared).Select(stage => stage.Key).DefaultIfEmpty().Max(),
				["events"] = new JObject(),
				["extraSlots"] = JObject.FromObject(ExtraSlots),
				["claimedTargetRewardIds"] = new JArray(),
				["items"] = new JObject
				{
					[MasterDataBuilder.GoldItemId.ToString()] = new JObject { ["itemId"] = MasterDataBuilder.GoldItemId, ["quantity"] = Gold },
					[MasterDataBuilder.GemItemId.ToString()] = new JObject { ["itemId"] = MasterDataBuilder.GemItemId, ["quantity"] = Gems }
				},
				["createdAt"] = CreatedAt,
				["guild"] = new JObject { ["id"] = GuildId, ["joinedAt"] = GuildJoinedAt, ["rank"] = (int)GuildRank },
				["achievement"] = AchievementJson(),
				["research"] = ResearchJson(),
				["pvpSeason"] = PvpSeasonJson(),
				["pvp"] = PvpJson(),
				["pinBoard"] = PinBoardJson()
			};
		}

		public JObject SubJson()
		{
			return new JObject
			{
				["_id"] = Id,
				["news"] = new JArray(ReadNews),
				["tutorial"] = new JArray(TutorialSteps),
				["processedIAP"] = new JArray(),
				["rewardClaim"] = new JObject(),
				["createdAt"] = CreatedAt,
				["dailyBonuses"] = DailyBonusesJson()
			};
		}

		public JObject ProgressJson()
		{
			return new JObject
			{
				["_id"] = Id,
				["worlds"] = new JObject(),
				["regions"] = RegionsJson(),
				["stages"] = StagesJson(),
				["lastStartedStageId"] = LastStartedStageId,
				["lastClearedStageId"] = LastClearedStageId
			};
		}

		public JObject CurrentStageJson()
		{
			return new JObject
			{
				["_id"] = Id,
				["state"] = StageState,
				["wave"] = StageWave,
				["difficulty"] = StageDifficulty,
				["rounds"] = StageRounds,
				["contextBattle"] = new JObject { ["waveId"] = BattleWaveId },
				["captured"] = new JArray(StageCaptured),
				["queue"] = new JArray(),
				["eventRecords"] = new JArray(),
				["chars"] = new JObject()
			};
		}
	}

	public class GamerStore
	{
		readonly Dictionary<string, GamerState> gamers = new Dictionary<string, GamerState>();
		long nextId = 100000001;

		public bool Has(string token)
		{
			lock (gamers)
			{
				return gamers.ContainsKey(token);
			}
		}

		public GamerState Get(string token)
		{
			lock (gamers)
			{
				GamerState gamer;
				return gamers.TryGetValue(token, out gamer) ? gamer : null;
			}
		}

		/// The account's gamer, made new on its first login: starting currencies and energy, the
		/// first starter characters of the master data in the deck, no stage progress.
		public GamerState GetOrCreate(string token, int now)
		{
			lock (gamers)
			{
				GamerState gamer;
				if (!gamers.TryGetValue(token, out gamer))
				{
					gamer = new GamerState { Id = nextId++, CreatedAt = now };
					gamer.Characters.AddRange(MasterDataBuilder.StarterCharacterIds.Concat(MasterDataBuilder.EvolutionLineIds));
					gamer.Decks = GamerState.StarterDecks(MasterDataBuilder.StarterCharacterIds.Take(3).ToList());
					gamers[token] = gamer;
				}
				return gamer;
			}
		}
	}
}
