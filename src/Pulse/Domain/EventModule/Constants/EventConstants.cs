/*
 * Defines event states and reward types with fixed numeric values, plus tables that map PvE and
 * PvP reward types to icon names.
 */
using System.Collections.Generic;

namespace BridaFen.Pulse.Domain.EventModule.Constants
{
    public class EventConstants
    {
        /// <summary>
        /// Explicit values tie each name to a fixed integer, so casts from numeric data map
        /// predictably.
        /// </summary>
        public enum EventState
        {
            EXPIRED = 0,
            PRE_STARTED = 1,
            LIVE = 2,
            FINISHED = 3,
        };


        public enum PveEventRewardType
        {
            NONE = 0,
            GOLD = 1,
            XP = 2,
            STAMINA = 3,
        }

        public enum PvpEventRewardType
        {
            NONE = 0,
            PER_PLAY_REWARD = 1,
            GOLD_PER_PLAY_REWARD = 2,
            PER_SEASON_REWARD = 3,
        }

        public class EventBannerSize
        {
            public const string Small = "small";
            public const string Large = "large";
        }

        /// <summary>
        /// Covers every PveEventRewardType, so indexing by any defined value finds an icon name.
        /// </summary>
        public static Dictionary<PveEventRewardType, string> pveEventRewardNameIconNames = new Dictionary<PveEventRewardType, string>
        {
            { PveEventRewardType.NONE,      "Reward_default"},
            { PveEventRewardType.GOLD,      "ITEM_1"},
            { PveEventRewardType.XP,        "XP"},
            { PveEventRewardType.STAMINA,   "ENERGY_Stamina"},
        };

        /// <summary>
        /// Only NONE and GOLD_PER_PLAY_REWARD have entries. Indexing with PER_PLAY_REWARD or
        /// PER_SEASON_REWARD throws KeyNotFoundException, so those need TryGetValue or ContainsKey.
        /// </summary>
        public static Dictionary<PvpEventRewardType, string> pvpEventRewardNameIconNames = new Dictionary<PvpEventRewardType, string>
        {
            { PvpEventRewardType.NONE,                  "Reward_default"},
            { PvpEventRewardType.GOLD_PER_PLAY_REWARD,  "ITEM_1"},
        };
    }
}
