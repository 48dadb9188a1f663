// Stand-in for the game server: the master data of guilds, guild wars and chat, and the texts of the social sign-in.
using System.Collections.Generic;
using ThriftMasterData;

namespace Pulse.GameServer
{
	public static partial class MasterDataBuilder
	{
		public const long GuildWarRewardStructureId = 1;

		static void SocialData(MasterData data, Dictionary<string, LocalizeText> texts)
		{
			data.GuildIcon = new Dictionary<long, GuildIcon> { { 1, new GuildIcon(1) }, { 2, new GuildIcon(2) }, { 3, new GuildIcon(3) } };
			// Rank: 1 leader, 2 officer, 3 captain, 4 member.
			data.GuildPrivilege = new List<GuildPrivilege> { new GuildPrivilege(1, true, true), new GuildPrivilege(2, true, true), new GuildPrivilege(3, false, false), new GuildPrivilege(4, false, false) };

			// Guild war prizes by war points (EP): gold from the start, more gold at 500, gems at 1000.
			if (data.Reward == null)
			{
				data.Reward = new List<Reward>();
			}
			string warPrize = Text(texts, "loc_guild_war_reward", "Guild war prize");
			Text(texts, "loc_guild_rank_leader", "Leader");
			Text(texts, "loc_guild_rank_officer", "Officer");
			Text(texts, "loc_guild_rank_member", "Member");
			Text(texts, "loc_guild_leave_title", "Leave the guild");
			Text(texts, "loc_guild_leave_message", "Do you want to leave your guild?");
			Text(texts, "loc_guild_introduction", "Introduction");
			Text(texts, "loc_guild_introduction_placeholder", "Tell players what your guild is about");
			Text(texts, "loc_guild_announcement", "Announcement");
			Text(texts, "loc_guild_announcement_placeholder", "Write news for your members");
			Text(texts, "loc_guild_recommended_guilds", "Recommended guilds");
			Text(texts, "loc_guild_member_last_login_sufix_hours_less", "Less than an hour ago");
			Text(texts, "loc_generic_results", "Results");
			Text(texts, "loc_generic_no_results", "No results");
			Text(texts, "guild_war_badge_mgs_started_event", "Guild war ends in");
			Text(texts, "guild_war_member_event_points", "{0} EP");
			Text(texts, "guild_war_points_bar_first_to_reach", "First guild to reach {0} EP");
			Text(texts, "guild_war_points_bar_bonus_active_label", "Bonus: +{0} EP");
			Text(texts, "guild_war_points_bar_no_guild_default_name", "No guild yet");
			Text(texts, "guild_wars_battle_prep_title", "Guild War");
			Text(texts, "loc_guild_war_winner", "Winning");
			Text(texts, "loc_guild_war_current_reward_type", "Current prize");
			Text(texts, "loc_guild_war_ends_in", "Ends in");
			Text(texts, "loc_guild_war_ep_title", "{0} EP");
			Text(texts, "loc_guild_war_tier_prize", "Prize of this tier");
			Text(texts, "loc_guild_war_you", " (you)");
			data.Reward.Add(new Reward(9101, (int)BridaFen.Pulse.Domain.BankModule.Constants.BankConstants.ProductType.ITEM, GoldItemId, 500, false) { DescLK = warPrize });
			data.Reward.Add(new Reward(9102, (int)BridaFen.Pulse.Domain.BankModule.Constants.BankConstants.ProductType.ITEM, GoldItemId, 2000, false) { DescLK = warPrize });
			data.Reward.Add(new Reward(9103, (int)BridaFen.Pulse.Domain.BankModule.Constants.BankConstants.ProductType.ITEM, GemItemId, 20, false) { DescLK = warPrize });
			data.GuildWarReward = new List<GuildWarReward>
			{
				new GuildWarReward(GuildWarRewardStructureId, 0, 9101),
				new GuildWarReward(GuildWarRewardStructureId, 1000, 9103),
				new GuildWarReward(GuildWarRewardStructureId, 500, 9102)
			};

			data.KeyValue.AddRange(new[]
			{
				new KeyValue { Key = "cached_response_life_span", Value = "30" },
				// A guild member's deck power is the deck's strength over this.
				new KeyValue { Key = "deck_power_denominator", Value = "100" },
				new KeyValue { Key = "chat_active", Value = "1" },
				new KeyValue { Key = "chat_production_app_id", Value = AppConfig.PubnubSubscribeKey },
				new KeyValue { Key = "chat_production_channel_id", Value = "global_1" },
				new KeyValue { Key = "chat_rate_limiting_message_threshold", Value = "5" },
				new KeyValue { Key = "chat_rate_limiting_time_threshold", Value = "10" },
				new KeyValue { Key = "chat_rate_limiting_penalty_time", Value = "30" }
			});
			Text(texts, "loc_chat_user_has_joined", "{0} has joined");
			Text(texts, "loc_chat_broadcast_direct_pvp_victory", "{0} won against {1}");
			Text(texts, "loc_social_login_error_title", "Sign-in failed");
			Text(texts, "loc_social_login_error_message", "Google Play Games could not sign you in.");
		}
	}
}
