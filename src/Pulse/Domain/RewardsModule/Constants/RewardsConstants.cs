/*
 * Holds the reward enums and static tables that map each enum value to a text key or an icon
 * resource path. The reward models cast their JSON integers into RewardType and RewardDescription,
 * so these numbers must stay aligned with the integers in that JSON. Each table has one entry per
 * member of its enum, so indexing with a defined member finds a value. GOLD has its own name key
 * and icon, while PRODUCT, XP and EP share the default icon. INVALID_REWARD_ID is 0.
 */
using System.Collections.Generic;

namespace BridaFen.Pulse.Domain.RewardsModule.Constants
{
    public class RewardsConstants
    {
        /// <summary>
        /// Values are cast from the integer reward type in ExtraResult and RewardDescription. An
        /// integer with no matching member still casts, but then has no entry in the name or icon
        /// tables.
        /// </summary>
        public enum RewardType
        {
            PRODUCT = 0,
            GOLD = 1,
            XP = 2,
            EP = 3
        }

        /// <summary>
        /// The numbers fall in bands: 1 to 5 for stage rewards, 100 to 102 for PvP, and 200 to 202
        /// for events. Each member has an entry in the description key table.
        /// </summary>
        public enum RewardDescription
        {
            STAGE_REWARD = 1,
            ONE_STAR_REWARD = 2,
            TWO_STAR_REWARD = 3,
            THREE_STAR_REWARD = 4,
            FIRST_TIME_REWARD = 5,
            PVP_GOLD_REWARD = 100,
            PVP_BATTLE_REWARD = 101,
            PVP_SEASON_REWARD = 102,
            EVENT_POINT = 200,
            EVENT_POINT_BONUS = 201,
            EVENT_REWARD = 202
        }

        /// <summary>
        /// Dictionary RewardType - RewardTypeText keys
        /// </summary>
        public static Dictionary<RewardType, string> rewardNameKeys = new Dictionary<RewardType, string> {
            { RewardType.PRODUCT, "reward_name_poduct"},
            { RewardType.GOLD, "item_1_name"},
            { RewardType.XP, "reward_name_xp"},
            { RewardType.EP, "reward_name_ep"}//event point
        };

        /// <summary>
        /// Dictionary RewardType - RewardTextureName keys
        /// </summary>
        public static Dictionary<RewardType, string> rewardNameIconNames = new Dictionary<RewardType, string> {
            { RewardType.PRODUCT, "Rewards/Reward_default"},
            { RewardType.GOLD, "Rewards/ITEM_1_Large"},
            { RewardType.XP, "Rewards/Reward_default"},
            { RewardType.EP, "Rewards/Reward_default"}//event point
        };

        /// <summary>
        /// Dictionary RewardDescription - RewardDescription text keys
        /// </summary>
        public static Dictionary<RewardDescription, string> rewardDescriptionKeys = new Dictionary<RewardDescription, string> {
            { RewardDescription.STAGE_REWARD , "stage_reward"},
            { RewardDescription.ONE_STAR_REWARD, "one_star_reward"},
            { RewardDescription.TWO_STAR_REWARD, "two_star_reward"},
            { RewardDescription.THREE_STAR_REWARD, "three_star_reward"},
            { RewardDescription.FIRST_TIME_REWARD, "first_time_reward"},
            { RewardDescription.EVENT_POINT, "event_point_reward"},
            { RewardDescription.EVENT_POINT_BONUS, "event_point_bonus_reward"},
            { RewardDescription.EVENT_REWARD, "event_reward"},
            { RewardDescription.PVP_GOLD_REWARD, "pvp_gold_reward"},
            { RewardDescription.PVP_BATTLE_REWARD, "pvp_battle_reward"},
            { RewardDescription.PVP_SEASON_REWARD, "pvp_season_reward"},
        };

        /// <summary>
        /// Invalid Reward ID.
        /// </summary>
        public const long INVALID_REWARD_ID = 0;
    }
}
