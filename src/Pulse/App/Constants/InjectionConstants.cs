/*
 * Maps reward icon types to the string keys used for injection, with an extension method that
 * performs the lookup.
 */
using System.Collections.Generic;

namespace BridaFen.Pulse.App.Constants
{
    public static class InjectionConstants
    {
        public const string RewardAttributeCellFactory = "RewardAttributeCellFactory";

        public const string BigRewardIconType = "Big";
        public const string SmallRewardIconType = "Small";

        /// <summary>
        /// Big and Small map to the constants declared above, while None has a string of its own.
        /// </summary>
        public static Dictionary<RewardIconType, string> rewardIconTypeNames = new Dictionary<RewardIconType, string>
        {
            {RewardIconType.None, "NONE"},
            {RewardIconType.Big, BigRewardIconType},
            {RewardIconType.Small, SmallRewardIconType}
        };

        public enum RewardIconType
        {
            None,
            Big,
            Small
        }

        /// <summary>
        /// Indexes the dictionary directly. RewardIconType.Small gives "Small", and a value with no
        /// entry, such as an int cast outside the three members, throws KeyNotFoundException.
        /// </summary>
        public static string GetInjectionKey(this RewardIconType rewardIconType)
        {
            return rewardIconTypeNames[rewardIconType];
        }
    }
}
