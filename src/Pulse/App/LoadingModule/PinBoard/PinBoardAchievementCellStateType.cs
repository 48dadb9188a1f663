/*
 * Achievement cell states on the pin board: selected or not, each with a claimable form, plus
 * Claimed.
 */
namespace BridaFen.Pulse.App.LoadingModule.PinBoard
{
    public enum PinBoardAchievementCellStateType
    {
        Unselected,
        Selected,
        UnselectedClaimable,
        SelectedClaimable,
        Claimed
    }
}
