// Stand-in for the game server and CDN: the master-data tables of research, events and class boosts,
// news and achievements.
using System;
using System.Collections.Generic;
using System.Linq;
using ThriftMasterData;

namespace Pulse.GameServer
{
	public static partial class MasterDataBuilder
	{
		public const long ResearchTreeId = 1;
		public const long EventWorldId = 2;
		public const long SpecialDungeonEventId = 7002;
		public const int GemsGiftQuantity = 100;
		public const int GoldGiftQuantity = 1000;
		public const long GemsRewardId = 31001;
		public const long GoldRewardId = 31002;

		// The banners' prefab files by banner id, which the CDN serves.
		public static readonly Dictionary<long, string> BannerFiles = new Dictionary<long, string>
		{
			{ 21, "banner_pinboard_1" }, { 22, "banner_arena" }, { 23, "banner_arena_old" }, { 24, "banner_invite" }, { 25, "banner_support" }
		};

		static void MetaData(MasterData data, Dictionary<string, LocalizeText> texts)
		{
			data.ResearchTree = data.ResearchTree ?? new Dictionary<long, ResearchTree>();
			data.ResearchTree[ResearchTreeId] = new ResearchTree(ResearchTreeId, (int)Const.ResearchUnlockType.Story, 0, 1) { Name = "Vigor", NameLK = Text(texts, "loc_research_tree_1", "Vigor") };
			// Durations in hours: the first research of the tree takes a minute, the second two hours.
			data.Research = data.Research ?? new Dictionary<long, Research>();
			data.Research[11] = new Research(11, ResearchTreeId, 1, 1, (int)BridaFen.Pulse.Domain.ResearchModule.Constants.ResearchConstants.EffectType.ENERGY, 5, 0, 0, 1.0 / 60) { Requires = new List<long>(), Name = "Stamina I", NameLK = Text(texts, "loc_research_11", "Stamina I"), Desc = "Stamina I", DescLK = Text(texts, "loc_research_desc_11", "Adds 5 energy.") };
			data.Research[12] = new Research(12, ResearchTreeId, 2, 1, (int)BridaFen.Pulse.Domain.ResearchModule.Constants.ResearchConstants.EffectType.ENERGY, 10, 0, 0, 2.0) { Requires = new List<long> { 11 }, Name = "Stamina II", NameLK = Text(texts, "loc_research_12", "Stamina II"), Desc = "Stamina II", DescLK = Text(texts, "loc_research_desc_12", "Adds 10 energy.") };

			Text(texts, "loc_mastery_effect_energy", "Energy");
			// The question before a running research is cancelled.
			Text(texts, "research_confirm_cancel_title", "Cancel research");
			Text(texts, "research_confirm_cancel_message", "Cancel this research? The time it has run is lost.");
			// Other areas may fill the same tables: add to them.
			data.EventReward = data.EventReward ?? new Dictionary<long, EventReward>();
			data.EventReward[31] = new EventReward(31, EventWorldId, 1.0, 1.0, 0.5, StartTime, EndTime);
			data.EventReward[32] = new EventReward(32, 1, 1.0, 1.0, 0.25, StartTime - 200, StartTime - 100);
			(data.ClassBoost = data.ClassBoost ?? new List<ClassBoost>()).AddRange(new[]
			{
				new ClassBoost(31, 2, EventWorldId, StartTime - 200, StartTime - 100, 1, new List<string> { "atk" }, new List<double> { 1.5 }),
				new ClassBoost(32, 2, EventWorldId, StartTime, EndTime, 2, new List<string> { "maxHp" }, new List<double> { 1.2 })
			});
			// The special dungeon the login's events run (type SD) in the event world, listed in its group.
			(data.EventGroup = data.EventGroup ?? new List<EventGroup>()).Add(new EventGroup(1, 1) { NameLK = Text(texts, "loc_event_group_1", "Arenas") });
			data.EventDetail = data.EventDetail ?? new Dictionary<long, EventDetail>();
			data.EventDetail[SpecialDungeonEventId] = new EventDetail(SpecialDungeonEventId, "large", 1) { OrderInGroup = 1, ShowTimer = true, BannerTitleLK = Text(texts, "loc_event_7002", "The Trial Arena"), BannerSubTextLK = Text(texts, "loc_event_7002_sub", "Win the arena's stage for its prize.") };
			Text(texts, "loc_no_events_popup_title", "Special campaigns");
			Text(texts, "loc_no_events_popup_message", "No special campaign is running now.");
			// The tutorial pin board's banner shows while its board runs and opens the quest screen on its
			// tab (tab 1, board 1); the others show by date. The arena's banner shows the event world's
			// reward and class boost; the invite banner opens the account SDK's invitation, the support
			// banner a page of this server.
			data.Banner = data.Banner ?? new Dictionary<long, Banner>();
			data.Banner[21] = new Banner(21, BannerFiles[21], "PinBoard", "QuestScene", 0, 0) { SceneModel = "1:int,1:long" };
			data.Banner[22] = new Banner(22, BannerFiles[22], "Scene", "WorldMapScene", StartTime, EndTime) { RewardAndBoostType = "PvE", RewardAndBoostId = EventWorldId };
			data.Banner[23] = new Banner(23, BannerFiles[23], "Scene", "WorldMapScene", StartTime - 200, StartTime - 100);
			data.Banner[24] = new Banner(24, BannerFiles[24], "LCD", "Invite", StartTime, EndTime);
			data.Banner[25] = new Banner(25, BannerFiles[25], "URL", "", StartTime, EndTime) { SceneModel = AppConfig.GameServerUrl + "support" };

			// The arena's news is also announced: a popup at home shows its page, from this server.
			Text(texts, "loc_news_2", "The Trial Arena is open", "La Arena de Prueba está abierta", "L'Arène d'épreuve est ouverte");
			data.News[2] = new News(2, "Arena", "loc_news_2", StartTime, EndTime) { NewsList = true, Announcement = true, UrlLK = Text(texts, "loc_news_2_url", AppConfig.GameServerUrl + "news/2") };
			data.News[3] = new News(3, "Closed", Text(texts, "loc_news_3", "Last season's arena"), StartTime - 200, StartTime - 100) { NewsList = true };

			// Rewards by id; an achievement names its reward and the slot it stands in.
			(data.Reward = data.Reward ?? new List<Reward>()).AddRange(new[]
			{
				new Reward(GemsRewardId, (int)BridaFen.Pulse.Domain.BankModule.Constants.BankConstants.ProductType.ITEM, GemItemId, 30, false) { DescLK = Text(texts, "loc_reward_31001", "30 gems") },
				new Reward(GoldRewardId, (int)BridaFen.Pulse.Domain.BankModule.Constants.BankConstants.ProductType.ITEM, GoldItemId, 500, false) { DescLK = Text(texts, "loc_reward_31002", "500 gold") }
			});
			(data.Achievement = data.Achievement ?? new List<Achievement>()).AddRange(new[]
			{
				new Achievement(1, (int)AchievementStat.CharactersOwned, 5, GemsRewardId, 0, 0, 1, 0) { Title = "Collector", TitleLK = Text(texts, "loc_achievement_1", "Own 5 characters"), Desc = "", DescLK = Text(texts, "loc_achievement_1_desc", "Own 5 characters.") },
				new Achievement(2, (int)AchievementStat.CharactersOwned, 10, GoldRewardId, 0, 0, 2, 0) { Title = "Hoarder", TitleLK = Text(texts, "loc_achievement_2", "Own 10 characters"), Desc = "", DescLK = Text(texts, "loc_achievement_2_desc", "Own 10 characters.") }
			});
			// A pin board's achievements stand in no slot; its own reward goes to the gift box. The board's nine
			// pins: own one to seven characters, five runes and ten essences.
			var pins = Enumerable.Range(1, 7).Select(n => Tuple.Create(AchievementStat.CharactersOwned, n, n == 1 ? "Own 1 character" : "Own " + n + " characters"))
				.Concat(new[] { Tuple.Create(AchievementStat.RunesOwned, 5, "Own 5 runes"), Tuple.Create(AchievementStat.EssencesOwned, 10, "Own 10 essences") }).ToList();
			for (int i = 0; i < pins.Count; i++)
			{
				long id = 3 + i;
				data.Achievement.Add(new Achievement(id, (int)pins[i].Item1, pins[i].Item2, GemsRewardId, 0, 0, 0, 0) { Title = pins[i].Item3, TitleLK = Text(texts, "loc_achievement_" + id, pins[i].Item3), Desc = "", DescLK = Text(texts, "loc_achievement_" + id + "_desc", pins[i].Item3 + ".") });
			}
			data.PinBoard = data.PinBoard ?? new Dictionary<long, PinBoard>();
			data.PinBoard[1] = new PinBoard(1, 1, GoldRewardId, 21, (int)BridaFen.Pulse.Domain.PinboardModule.Enums.PinBoardType.TUTORIAL, StartTime, EndTime) { AchievementIds = Enumerable.Range(3, pins.Count).Select(id => (long)id).ToList(), Name = "First steps", NameLK = Text(texts, "loc_pinboard_1", "First steps") };
		}

		public enum AchievementStat
		{
			CharactersOwned = 1,
			NewsRead = 2,
			RunesOwned = 3,
			EssencesOwned = 4
		}
	}
}
