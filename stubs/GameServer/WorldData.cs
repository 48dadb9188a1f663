// Stand-in for the game server and CDN: the world's stage tables (difficulties, what each stage costs,
// rewards and deck size per difficulty, the enemy waves) and the store's achievement for a cleared region,
// read by the client and by the stage endpoints.
using System.Collections.Generic;
using System.Linq;
using ThriftMasterData;

namespace Pulse.GameServer
{
	public static partial class MasterDataBuilder
	{
		public const long NormalDifficulty = 1;
		public const long HardDifficulty = 2;

		// The tutorial's stage: in region 11 but not active, so no stage map lists it; the tutorial's battle starts it.
		public const long TutorialStageId = FirstStageId - 1;

		// The special dungeon's world (the event world): one region with one stage, led by Lucan.
		public const long ArenaRegionId = 21;
		public const long ArenaStageId = 201;

		// The gacha offer a stage's random drop is drawn from (the Starter Summon), and the percent chance of a drop.
		public const long StageDropOfferId = 1;
		public const int StageDropChance = 100;

		// Per stage of region 11 and difficulty: energy 5 (8 on hard), 100 xp and 200 gold a clear,
		// doubled for two stars and tripled for three, a deck of three; a clear in 3 rounds earns three stars, in 5 two;
		// a clear drops one of the drop offer's products by the drop chance.
		// The tutorial's stage costs no energy and drops nothing.
		static readonly List<StageInfo> StageInfos = Enumerable.Range(0, 3).SelectMany(i => new[] { NormalDifficulty, HardDifficulty }.Select(d =>
			new StageInfo(FirstStageId + i, d, (int)d, d == NormalDifficulty ? 5 : 8, 100 * (int)d, 0.5, 2.0, 3.0, 200 * (int)d, 0.5, 2.0, 3.0, StageDropOfferId, StageDropChance, 0, 0, 0, 5, 3, 3, false, 0, 1.0, new List<int>(), new List<int>(), 0, 0, 0)))
			.Concat(new[] { new StageInfo(TutorialStageId, NormalDifficulty, 1, 0, 50, 0.5, 1.0, 1.0, 100, 0.5, 1.0, 1.0, 0, 0, 0, 0, 0, 5, 3, 3, false, 0, 1.0, new List<int>(), new List<int>(), 0, 0, 0) })
			.Concat(new[] { new StageInfo(ArenaStageId, NormalDifficulty, 1, 5, 100, 0.5, 2.0, 3.0, 200, 0.5, 2.0, 3.0, StageDropOfferId, StageDropChance, 0, 0, 0, 5, 3, 3, false, 0, 1.0, new List<int>(), new List<int>(), 0, 0, 0) }).ToList();

		// Two waves a stage; the first wave's card is always captured when it falls, the second is led by the
		// stage's boss, who is never captured. The tutorial's stage has one wave.
		static readonly List<StageWaves> Waves = Enumerable.Range(0, 3).SelectMany(i => new[] { NormalDifficulty, HardDifficulty }.SelectMany(d => new[]
		{
			new StageWaves(FirstStageId * 100 + i * 10 + d * 2 - 1, FirstStageId + i, 1, d, CharacterId(6 + i), false, 0, (int)d, 1, 1.0, 0),
			new StageWaves(FirstStageId * 100 + i * 10 + d * 2, FirstStageId + i, 2, d, CharacterId(9 + i), true, 0, (int)d + 1, 1, 0.0, 0)
		})).Concat(new[] { new StageWaves(TutorialStageId * 100 + 1, TutorialStageId, 1, NormalDifficulty, CharacterId(6), true, 0, 1, 1, 1.0, 0) })
			.Concat(new[] { new StageWaves(ArenaStageId * 100 + 1, ArenaStageId, 1, NormalDifficulty, CharacterId(12), true, 0, 2, 1, 0.0, 0) }).ToList();

		public static StageInfo FindStageInfo(long stageId, long difficulty)
		{
			return Tables.StageInfo.FirstOrDefault(s => s.StageId == stageId && s.Difficulty == difficulty);
		}

		static void WorldData(MasterData data, Dictionary<string, LocalizeText> texts)
		{
			data.Difficulty = new Dictionary<long, Difficulty>
			{
				{ NormalDifficulty, new Difficulty(NormalDifficulty) { Name = "Normal", NameLK = Text(texts, "loc_difficulty_1", "Normal") } },
				{ HardDifficulty, new Difficulty(HardDifficulty) { Name = "Hard", NameLK = Text(texts, "loc_difficulty_2", "Hard") } }
			};
			data.Stage[TutorialStageId] = new Stage(TutorialStageId, 1, 11, 0, 0, false, false)
			{
				Name = "Tutorial", NameLK = Text(texts, "loc_stage_" + TutorialStageId, "First Battle"), UnlockedBy = new List<long>()
			};
			Text(texts, "loc_generic_stage", "Stage");
			Text(texts, "loc_generic_wave", "Wave");
			// The star conditions the pause menu lists: the clear, then the clear within the stage's two- and three-star rounds.
			Text(texts, "loc_star_condition_1", "Clear the stage");
			Text(texts, "loc_star_condition_2", "Clear within {0} rounds");
			Text(texts, "loc_star_condition_3", "Clear within {0} rounds");
			// The title of a stage's drop in the results.
			Text(texts, "loc_battle_result_rewards_loot", "Loot");
			// The first star in the results: the stage cleared.
			Text(texts, "loc_stage_ranking_complete", "Stage cleared");
			// The other two stars: the clear within the stage's two- and three-star rounds.
			Text(texts, "loc_stage_ranking_round", "Cleared within {0} rounds");
			// The capture's message when the chance changes: raised by a failure, reset by a success.
			Text(texts, "loc_persuade_increase", "Capture chance raised");
			Text(texts, "loc_persuade_reset", "Capture chance reset");
			// The mulligan's messages.
			Text(texts, "loc_mulligan_player_first", "You play first");
			Text(texts, "loc_mulligan_enemy_first", "The enemy plays first");
			Text(texts, "loc_unknown_speed", "?");
			Text(texts, "loc_mulligan_not_enough_cards", "Cards left to replace: {0}");
			// A skill's cut-in: its level (coloured) of its maximum.
			Text(texts, "loc_spell_cut_in_level", "Level {0}/{1}");
			data.World[EventWorldId] = new World(EventWorldId, 0) { Name = "Arena", NameLK = Text(texts, "loc_world_2", "The Trial Arena"), UnlockedBy = new List<long>(), DefaultRegions = new List<long> { ArenaRegionId } };
			data.Region[ArenaRegionId] = new Region(ArenaRegionId, EventWorldId, 1, 0, 0) { Name = "Arena", NameLK = Text(texts, "loc_region_21", "Arena Gates"), UnlockedBy = new List<long>(), DefaultStages = new List<long> { ArenaStageId } };
			data.Stage[ArenaStageId] = new Stage(ArenaStageId, EventWorldId, ArenaRegionId, 1, 1, true, true) { Name = "Arena", NameLK = Text(texts, "loc_stage_" + ArenaStageId, "Arena Trial"), UnlockedBy = new List<long>() };
			data.StageInfo = StageInfos;
			data.StageWaves = Waves;
			// The store's achievements: one for clearing Border Hills, checked when a battle's clear clears the region.
			data.StoreAchievement = new List<StoreAchievement> { new StoreAchievement(1, (long)Const.StoneAchievementEnum.Complete_Regions, 11) { GoogleAchievementId = "achievement_border_hills" } };
		}
	}
}
