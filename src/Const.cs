/*
 * Holds shared constants and small enums used across the game, such as energy types, deck sizes,
 * world kinds, gacha groups, banner types and sentinel values.
 */
using UnityEngine;

/// <summary>
/// Use it to store as many constants as possible. Feel free to add new ones.
/// </summary>
public static class Const
{
    public static string AppPublicUrl { get { return "market://details?id=com.example.cardgame"; } }

    public const string AssetVersionKey = "asset_version";
	/// <summary>
	/// Unlike the constants around it, this is a mutable static field and can be reassigned at run
	/// time.
	/// </summary>
	public static int RoundStars = 3;
    public const string shouldShowDailyRewards = "shouldShowDailyRewards";
    public const string dayToClaimRewardKey = "dayToClaimRewardKey";
    /// <summary>
    /// The stored string is "claimDailyReward", not the field name, so lookups must use this
    /// constant.
    /// </summary>
    public const string shouldShowDailyRewardCutinKey = "claimDailyReward";
    public const bool ShowCameraAnimation = true;

#region PvP
    public enum StoneAchievementEnum
    {
        Clear_Region,
        Collect_Cards,
        Win_Arena_Matches,
        Evolve_Cards,
        /// <summary>
        /// Both names map to 0, so values of the two compare equal.
        /// </summary>
        Complete_Regions = Clear_Region
    }

    public enum ResearchUnlockType
    {
        Story= 1,
        PVP = 2,
    }
#endregion
#region NewWorld
    /// <summary>
    /// Equals -(730 × 24 × 60 × 60), which is -63,072,000: 730 days in seconds, negated. The
    /// product is computed in int, where it fits, and then widened to double.
    /// </summary>
    public static readonly double INVALID_TIME_LEFT = -(365 * 2) * 24 * 60 * 60;
    public enum World
    {
        Normal = 1,
        Event = 2,
        Daily = 3,
    }
#endregion
    public enum GachaGroup
    {
        EventGacha = 1,
        FeaturedGacha = 2,
        PremiumGacha = 3,
        FreeGacha = 4,
    }

    public static class GuildAcessStrings
    {
        public const string PUBLIC = "Public";
        public const string PRIVATE = "Private";
    }

    public enum EnergyType
    {
        Stamina = 0,
        Battle = 1,
    }
    public enum DeckSize
    {
        /// <summary>
        /// The numbers are the values, but GetDeckSizeIconName uses the member names, such as
        /// "Small".
        /// </summary>
        Small = 10,
        Medium = 15
    }

    public enum PaymentType
    {
        Premium = 1,
        Currency = 2
    }

    /// <summary>
    /// A sentinel of -1.
    /// </summary>
    public static readonly long NO_RESEARCH_IN_PROGRESS = -1;

    public static class BannerTypes
    {
        public const string Wildcard = "Wildcard";
        public const string Scene = "Scene";
        public const string Lcd = "LCD";
        public const string PinBoard = "PinBoard";
        public const string OpenURL = "URL";
    }

    public static class BannerDestinations
    {
        public const string Invite = "Invite";
    }
}
