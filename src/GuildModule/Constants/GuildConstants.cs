/*
 * Holds the sentinel values, starting field values, text length limits and default permission sets
 * that the guild models read. EditableGuild's new-guild constructor copies the INITIAL_ values and
 * puts OFFICER_DEFAULT_PERMISSION and DEFAULT_PERMISSION into its permission map.
 * Guild.GetPermission falls back to LEADER_DEFAULT_PERMISSION or DEFAULT_PERMISSION when a rank
 * has no entry.
 */
using BridaFen.Utils;
using BridaFen.GuildModule.Enums;
using BridaFen.GuildModule.Models;

namespace BridaFen.GuildModule.Constants
{
    public static class GuildConstants
    {
        /// <summary>
        /// GuildMember.ShowTierIcon and ShowCard compare against these, so a tier or card id of
        /// zero means there is nothing to show.
        /// </summary>
        public const int NO_TIER_ID = 0;
        public const int NO_CARD_ID = 0;

        public const GuildRank EDITABLE_PERMISSION_RANK = GuildRank.Officer;

        /// <summary>
        /// A guild that has not been created yet starts with id -1, which differs from
        /// INVALID_GUILD_ID's 0.
        /// </summary>
        public const long INITIAL_GUILD_ID = -1;
        public const string INITIAL_GUILD_NAME = "";
        public const string INITIAL_GUILD_INTRODUCTION = "";
        public const string INITIAL_GUILD_ANNOUNCEMENT = "";
        public const bool INITIAL_GUILD_LOCKED = false;
        public const int INITIAL_GUILD_MEMBER_COUNT = 0;
        public const long INITIAL_GUILD_CREATED_AT = 0;

        public const long INVALID_GUILD_ID = 0;

        public static Tuple<int, int> ANNOUNCEMENT_TEXT_LIMITS = new Tuple<int, int>(0, 200);
        public static Tuple<int, int> INTRO_TEXT_LIMITS = new Tuple<int, int>(0, 200);
        public static Tuple<int, int> GUILD_NAME_TEXT_LIMITS = new Tuple<int, int>(4, 22);

        /// <summary>
        /// Each Permission here is one shared object that the new-guild constructor stores by
        /// reference, so setting a property on it changes every map that holds it. The officer and
        /// leader sets grant all three abilities, and DEFAULT_PERMISSION grants none.
        /// </summary>
        public static Permission OFFICER_DEFAULT_PERMISSION = new Permission()
        {
            CanChangeRank = true,
            CanKick = true,
            CanProcessRequest = true,
        };

        public static Permission DEFAULT_PERMISSION = new Permission()
        {
            CanChangeRank = false,
            CanKick = false,
            CanProcessRequest = false,
        };

        public static Permission LEADER_DEFAULT_PERMISSION = new Permission()
        {
            CanChangeRank = true,
            CanKick = true,
            CanProcessRequest = true,
        };

    }
}
