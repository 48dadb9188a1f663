/*
 * Picks the cell's visual state from the achievement status and whether the cell is selected. Open
 * achievements switch between Selected and Unselected, and completed ones between
 * SelectedClaimable and UnselectedClaimable. Any other status shows Claimed, whatever the
 * selection. Configure must run before Select or Deselect, because ChangeState reads the stored
 * achievement.
 */
using UnityEngine;

using BridaFen.Pulse.Domain.GamerModule;

using BridaFen.Pulse.Domain.AchievementModule.Constants;

using BridaFen.Pulse.App.LoadingModule.PinBoard;

using BridaFen.PresentationStates.Controllers;

namespace BridaFen.Pulse.App.Controllers.PinBoard {
  public class PinBoardAchievementCellStateController : BasePresentationStateController<PinBoardAchievementCellStateType> {
    // Private properties
    IGamerAchievement GamerAchievement;

    // Methods
    public void Configure(IGamerAchievement gamerAchievement) {
      GamerAchievement = gamerAchievement;

      ChangeState(false);
    }

    public void Select() {
      ChangeState(true);
    }

    public void Deselect() {
      ChangeState(false);
    }

    // Private methods
    void ChangeState(bool selected) {
      PinBoardAchievementCellStateType newState;

      switch(GamerAchievement.StatType) {
        case AchievementConstants.AchievementStatus.OPEN:
          newState = selected ? PinBoardAchievementCellStateType.Selected : PinBoardAchievementCellStateType.Unselected;
          break;

        case AchievementConstants.AchievementStatus.COMPLETED:
          newState = selected ? PinBoardAchievementCellStateType.SelectedClaimable : PinBoardAchievementCellStateType.UnselectedClaimable;
          break;

        default:
          newState = PinBoardAchievementCellStateType.Claimed;
          break;
      }

      EnterState(newState, false);
    }
  }
}
