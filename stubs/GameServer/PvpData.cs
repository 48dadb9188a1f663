// Stand-in for the game server: the master data of PvP, one open season and its tiers, with the
// season's prize of each tier.
using System;
using System.Collections.Generic;
using System.Linq;
using BridaFen.Pulse.Domain.BankModule.Constants;
using ThriftMasterData;

namespace Pulse.GameServer
{
	public static partial class MasterDataBuilder
	{
		public const long PvpSeasonId = 1;
		// Seconds from the server's start to the end of the first season (0: it runs to the master data's end);
		// the next season follows it to the end.
		public static int PvpSeasonSeconds;
		// The first season's end, as the server counts it.
		public static int PvpSeasonEnd = EndTime;
		public const int PvpRequiredMatches = 5;
		public const int PvpSeasonRewardId = 1;
		public const string PvpBotNameKey = "loc_pvp_bot_name";

		// A tier: its name, its league points from and to, and the gold of its season prize.
		public static readonly Tuple<string, int, int, int>[] PvpTierRanges =
		{
			Tuple.Create("Bronze", 0, 99, 500),
			Tuple.Create("Silver", 100, 299, 1500),
			Tuple.Create("Gold", 300, 999, 5000)
		};

		static void PvpData(MasterData data, Dictionary<string, LocalizeText> texts)
		{
			PvpSeasonEnd = PvpSeasonSeconds > 0 ? (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds() + PvpSeasonSeconds : EndTime;
			data.PvpSeason = new Dictionary<long, PvpSeason>
			{
				{ PvpSeasonId, new PvpSeason(PvpSeasonId, 0, "Season 1", Text(texts, "loc_pvp_season_1", "Season 1"), PvpRequiredMatches, PvpSeasonRewardId, StartTime, PvpSeasonEnd, false) }
			};
			if (PvpSeasonEnd < EndTime)
			{
				data.PvpSeason[PvpSeasonId + 1] = new PvpSeason(PvpSeasonId + 1, PvpSeasonId, "Season 2", Text(texts, "loc_pvp_season_2", "Season 2"), PvpRequiredMatches, PvpSeasonRewardId, PvpSeasonEnd, EndTime, false);
			}
			data.PvpTiers = new Dictionary<long, PvpTiers>();
			data.PvpSeasonReward = new List<PvpSeasonReward>();
			if (data.Reward == null)
			{
				data.Reward = new List<Reward>();
			}
			for (int i = 0; i < PvpTierRanges.Length; i++)
			{
				long id = i + 1;
				var range = PvpTierRanges[i];
				// A win is worth 30 points, a loss costs 10 from silver up (Bronze can't demote); each tier's win and
				// loss prizes are gold; a new season starts from the tier's first points.
				data.PvpTiers[id] = new PvpTiers(id, range.Item1, Text(texts, "loc_pvp_tier_" + id, range.Item1), string.Empty, range.Item2, range.Item3, range.Item2, 100, i > 0, 10, 30, 100 * (i + 1), PvpTierRewardId(id), PvpTierRewardId(id), 0.5, 1.5, 2.0, 3, 2, 1.0, 0.0);
				data.Reward.Add(new Reward(PvpTierRewardId(id), (int)BankConstants.ProductType.ITEM, GoldItemId, 100 * (i + 1), false) { DescLK = Text(texts, "loc_pvp_reward_match", "Gold for each match") });
				data.Reward.Add(new Reward(PvpSeasonTierRewardId(id), (int)BankConstants.ProductType.ITEM, GoldItemId, range.Item4, false) { DescLK = Text(texts, "loc_pvp_reward_season", "Gold at the season's end") });
				data.PvpSeasonReward.Add(new PvpSeasonReward(PvpSeasonRewardId, id, PvpSeasonTierRewardId(id)));
			}
			Text(texts, PvpBotNameKey, "Sparring Golem");
			Text(texts, "loc_pvp_tier_prize", "Season prize of the tier");
			Text(texts, "loc_pvp_you", " (you)");
			Text(texts, "loc_pvp_bonus_description", "You start the next season with {0} points.");
			Text(texts, "loc_pvp_battles_to_prices", "Battles left to earn the season prize: {0}");
			Text(texts, "loc_pvp_search", "Search");
			Text(texts, "loc_generic_pvp", "PvP");
			Text(texts, "loc_pvp_loading_header", "Searching");
			Text(texts, "loc_pvp_loading_text", "Looking for an opponent...");
			Text(texts, "loc_pvp_wave", "PvP");
			Text(texts, "loc_pvp_finding_opponent", "Finding an opponent...");
			Text(texts, "loc_pvp_stars_earned", "Points earned");
			Text(texts, "loc_pvp_stars_lost", "Points lost");
			Text(texts, "loc_player_select_popup_recent_group", "Recent opponents");
			Text(texts, "loc_player_select_popup_guild_group", "Guild members");
			Text(texts, "loc_player_select_popup_empty_recent", "No recent opponents yet.");
			Text(texts, "loc_player_select_popup_empty_guild", "No guild members to challenge.");
			Text(texts, "loc_player_select_popup_opponent_desc", "Recent opponent");
			Text(texts, "loc_popup_player_not_found_title", "Player not found");
			Text(texts, "loc_popup_player_not_found_desc", "That player could not be found.");
			Text(texts, "pvp_end_win_title", "Victory");
			Text(texts, "pvp_end_win_desc", "Your opponent gave up the match.");
			Text(texts, "pvp_end_lose_title", "Defeat");
			Text(texts, "pvp_end_lose_desc", "You gave up the match.");
			data.PvpEmotion = new Dictionary<long, PvpEmotion>
			{
				{ 1, new PvpEmotion(1) { Name = "Hello", NameLK = Text(texts, "loc_pvp_emotion_1", "Hello!") } },
				{ 2, new PvpEmotion(2) { Name = "Well played", NameLK = Text(texts, "loc_pvp_emotion_2", "Well played!") } }
			};
		}

		static long PvpTierRewardId(long tierId)
		{
			return 9200 + tierId;
		}

		static long PvpSeasonTierRewardId(long tierId)
		{
			return 9300 + tierId;
		}

		// The season running at a time.
		public static long PvpSeasonAt(int time)
		{
			return time < PvpSeasonEnd ? PvpSeasonId : PvpSeasonId + 1;
		}

		// The tier whose points hold the given ones.
		public static long PvpTierFor(int points)
		{
			int index = Array.FindIndex(PvpTierRanges, r => r.Item2 <= points && points <= r.Item3);
			return index < 0 ? PvpTierRanges.Length : index + 1;
		}
	}
}
