/*
 * Notification badge kinds: alerts, counts and new markers. All, the last value, is the default
 * argument of INotificationBadgeRepository.RefreshAllActiveBadges.
 */
namespace BridaFen.Pulse.App.LoadingModule
{
    public enum NotificationBadgeType
    {
        MasteryCompleteAlert = 0,
        MasterySlotAvailableAlert,
        ClaimablePuzzlePrizeAlert,
        ClaimableSinglePuzzlePrizeAlert,
        NewCardInPuzzleAlert,
        NewCardInSinglePuzzleNew,
        NewCardInPuzzleNew,
        CompletedAchievementsCount,
        CompletedSingleAchievementAlert,
        NewSingleAchievementNew,
        UnreadNewsCount,
        NewGiftsCount,
        AffordableGachaCount,
        PendingGuildMemberAlert,
        ClaimablePinBoardAlert,
        UnseenGachaAlert,
        FreeGachaAvailableAlert,
        AvailableOrFreeGachaAlert,
        LiveGuildWarAlert,
        /// <summary>
        /// Values count up from 0 with no explicit numbers, so inserting a member shifts every
        /// later value, All included.
        /// </summary>
        All
    }
}
