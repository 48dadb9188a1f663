/*
 * Detail view states: progress or claimable, for the pin board or for one achievement.
 */
namespace BridaFen.Pulse.App.LoadingModule.PinBoard
{
    public enum PinBoardDetailsStateType
    {
        PinBoardProgess,
        AchievementProgress,
        AchievementClaimable,
        PinBoardClaimable
    }
}
