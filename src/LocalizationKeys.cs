/*
 * Builds localization keys and groups them in nested static classes, one class per game area. Only
 * Stars, Months and Runes compute keys, by filling a single format placeholder. The other classes
 * hold fixed key strings.
 */
using BridaFen.Pulse.Domain.RuneModule.Constants;

public static class LocalizationKeys
{
	public static class Stars
	{
		const string ConditionKeyFormat = "loc_star_condition_{0}";

		public static string ConditionKey(int starNumber)
		{
			// Fills the number straight into the format, so star 3 gives "loc_star_condition_3".
			return string.Format(ConditionKeyFormat, starNumber);
		}

		public static bool ConditionHasArgument(int starNumber)
		{
			// True for every number except 1, including 0 and negative values.
			return starNumber != 1;
		}
	}

	public static class Months
	{
		const string ConditionKeyFormat = "loc_month_{0}";

		/// <summary>
		/// The parameter is a month number despite its name. For example, 5 gives "loc_month_5".
		/// There is no range check here.
		/// </summary>
		public static string ConditionKey(int starNumber)
		{
			return string.Format(ConditionKeyFormat, starNumber);
		}

		public static bool ConditionHasArgument(int monthNumber)
		{
			// True only for 1 through 12. For example, 0 and 13 give false.
			return monthNumber > 0 && monthNumber <= 12;
		}
	}

	public static class Runes
	{
		const string TypeKeyFormat = "loc_rune_{0}";

		public static string TypeKey(RuneConstants.RuneType type)
		{
			// Uses the enum member name in lower case, so a member named AbcDef gives
			// "loc_rune_abcdef". An undefined enum value prints as its number.
			return string.Format(TypeKeyFormat, type.ToString().ToLower());
		}
	}

	public static class Bank
	{
		public const string bankFree = "loc_ui_free";
	}

	public static class Battle
	{
		/// <summary>
		/// This key is different from Pvp.wave, which is "loc_pvp_wave".
		/// </summary>
		public const string wave = "loc_generic_wave";
		/// <summary>
		/// The constant's name and its key value are spelled differently, so searches must match
		/// each form exactly.
		/// </summary>
		public const string unkownSpeed = "loc_unknown_speed";
	}

	public static class Chat
	{
		public const string chatGachaShoutout = "loc_chat_gacha_shoutout";
	}

	public static class Errors
	{
		public const string Title = "loc_error_title";
	}

	/// <summary>
	/// Shared button and status keys, for use by any screen.
	/// </summary>
	public static class General
	{
		public const string Locked = "loc_generic_locked";
		public const string Loading = "loc_generic_loading";
		public const string Cancel = "loc_generic_cancel";
		public const string Accept = "loc_generic_accept";
	}

	public static class Guild
	{
		public const string guildIntroduction = "loc_guild_introduction";
		public const string guildIntroductionPlaceHolder = "loc_guild_introduction_placeholder";
		public const string guildAnnouncement = "loc_guild_announcement";
		public const string guildAnnouncementPlaceHolder = "loc_guild_announcement_placeholder";
		public const string guildLeaveTitle = "loc_guild_leave_title";
		public const string guildLeaveMessage = "loc_guild_leave_message";
		public const string guildPendingRequest = "loc_guild_pending_request";
		public const string guildRecommendedGuilds = "loc_guild_recommended_guilds";
		public const string guildWarTierPrize = "loc_guild_war_tier_prize";
		public const string guildWarEpTitle = "loc_guild_war_ep_title";
		public const string guildWarYou = "loc_guild_war_you";
		public const string guildWarCurrentEp = "loc_guild_war_current_ep";
		public const string guildWarNextEp = "loc_guild_war_next_ep";
		public const string guildWarWinner = "loc_guild_war_winner";
		public const string guildWarLoser = "loc_guild_war_loser";
		public const string guildWarFinalRewardType = "loc_guild_war_final_reward_type";
		public const string guildWarCurrentRewardType = "loc_guild_war_current_reward_type";
		public const string guildWarEndIn = "loc_guild_war_ends_in";
		public const string guildWarHasEnded = "loc_guild_war_has_ended";
	}

	public static class LocalNotifications
	{
		public const string localNotificationTitle = "loc_local_notification_title";
	}

	public static class Persuade
	{
		public const string persuadeIncrease = "loc_persuade_increase";
		public const string persuadeReset = "loc_persuade_reset";
	}

	/// <summary>
	/// Keys are grouped by popup, one nested class for each.
	/// </summary>
	public static class Popups
	{
		public static class ConfirmNickname
		{
			public const string AreYouSure = "loc_assign_nickname_confirm";
		}

		public static class InitialDownload
		{
			/// <summary>
			/// These keys have no "loc_" prefix, unlike most of the others.
			/// </summary>
			public const string downloadSelectionTitle = "initial_download_selection_title";
			public const string downloadSelectionDesc = "initial_download_selection_desc";
			public const string downloadSelectionMinButton = "initial_download_selection_min_button";
			public const string downloadSelectionFullButton = "initial_download_selection_full_button";
		}

		public static class NoDeckOfSize
		{
			public const string Title = "loc_popup_no_deck_of_size_title";
			public const string Message = "loc_popup_no_deck_of_size_message";
		}

		public static class PlayerNotFound
		{
			public const string playerNotFoundTitle = "loc_popup_player_not_found_title";
			public const string playerNotFoundDesc = "loc_popup_player_not_found_desc";
		}
	}

	/// <summary>
	/// Besides match text and search keys, this group holds title and description pairs for each
	/// PvP error and end state, plus a few guild-war keys. Several keys have no "loc_" prefix, and
	/// the forfeit keys use the "loc_battle_" prefix.
	/// </summary>
	public static class Pvp
	{
		public const string genericPvp = "loc_generic_pvp";
		public const string nextPrice = "loc_pvp_battles_to_prices";
		public const string you = "loc_pvp_you";
		/// <summary>
		/// The constant's name is misspelled compared with its key value, "loc_pvp_stars_earned".
		/// </summary>
		public const string starsEarnerd = "loc_pvp_stars_earned";
		public const string starsLost = "loc_pvp_stars_lost";
		public const string forfeit = "loc_battle_forfeit";
		public const string forfeitCancel = "loc_battle_forfeit_cancel";
		public const string search = "loc_pvp_search";
		public const string bonusDescription = "loc_pvp_bonus_description";
		public const string wave = "loc_pvp_wave";
		public const string loadingHeader = "loc_pvp_loading_header";
		public const string playerFound = "loc_pvp_live_player_found";
		public const string findingOpponent = "loc_pvp_finding_opponent";
		public const string tierPrize = "loc_pvp_tier_prize";
		public const string pvpRunningErrorTitle = "pvp_running_error_title";
		public const string pvpRunningErrorDesc = "pvp_running_error_desc";
		public const string pvpTimeoutErrorTitle = "pvp_timeout_error_title";
		public const string pvpTimeoutErrorDesc = "pvp_timeout_error_desc";
		public const string pvpSuddenEndTitle = "pvp_sudden_end_title";
		public const string pvpSuddenEndDesc = "pvp_sudden_end_desc";
		public const string pvpCancelErrorTitle = "pvp_cancel_error_title";
		public const string pvpCancelErrorDesc = "pvp_cancel_error_desc";
		public const string pvpGenericErrorTitle = "pvp_generic_error_title";
		public const string pvpGenericErrorDesc = "pvp_generic_error_desc";
		public const string pvpEndWinTitle = "pvp_end_win_title";
		public const string pvpEndWinDesc = "pvp_end_win_desc";
		public const string pvpEndLoseTitle = "pvp_end_lose_title";
		public const string pvpEndLoseDesc = "pvp_end_lose_desc";
		public const string genericGuildWars = "guild_wars_battle_prep_title";
		public const string guildWarMemberEventPoints = "guild_war_member_event_points";
	}

	public static class Rewards
	{
		/// <summary>
		/// Both keys belong to the battle result screen.
		/// </summary>
		public const string reward = "loc_battle_result_rewards_title";
		public const string drop = "loc_battle_result_rewards_loot";
	}

	public static class Search
	{
		public const string searchNoResults = "loc_generic_no_results";
		public const string searchResults = "loc_generic_results";
	}

	public static class Stages
	{
		public const string Stage = "loc_generic_stage";
	}
}
