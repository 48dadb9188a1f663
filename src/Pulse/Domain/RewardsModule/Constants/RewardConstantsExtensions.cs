/*
 * Maps reward type and description enum values to localization keys and icon names through lookup
 * tables in RewardsConstants.
 */
namespace BridaFen.Pulse.Domain.RewardsModule.Constants
{
    public static class RewardConstantsExtensions
    {
        public static string GetLocalizationKey(this RewardsConstants.RewardType rewardType)
        {
            // The indexer throws KeyNotFoundException for a type missing from rewardNameKeys, and
            // GetIconName below does the same for its table.
            return RewardsConstants.rewardNameKeys[rewardType];
        }

        public static string GetIconName(this RewardsConstants.RewardType rewardType)
        {
            return RewardsConstants.rewardNameIconNames[rewardType];
        }

        public static string GetLocalizationKey(this RewardsConstants.RewardDescription rewardDescription)
        {
            string value;
            // A missing description gives readable fallback text built from the enum name instead
            // of throwing.
            if (RewardsConstants.rewardDescriptionKeys.TryGetValue(rewardDescription, out value))
            {
                return value;
            }

            // Error catch, so we don't display raw key if a missing key is missing
            return $"Description: {rewardDescription}";
        }
    }
}
