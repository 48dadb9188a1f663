/*
 * Binds an array of achievements to a fixed set of cell controllers and keeps at most one
 * selected. Configure gives achievement i to cell i and registers the selection callback. Cell
 * taps come back to HandleCellTapped, which selects the tapped cell, or clears the selection when
 * that cell is already selected. Each change calls the callback with the selected achievement or
 * null.
 */
using UnityEngine;
using BridaFen.Pulse.Domain.GamerModule;

namespace BridaFen.Pulse.App.Controllers.PinBoard {
  public class PinBoardAchievementGridController : MonoBehaviour {
    public delegate void PinBoardAchievementGridSelectionChanged(IGamerAchievement gamerAchievement);
    PinBoardAchievementGridSelectionChanged onSelectionChanged;
    
    // Initialization
    public void Configure(IGamerAchievement[] achievements, PinBoardAchievementGridSelectionChanged selectionChangedCallback) {
      Achievements = achievements;
      RegisterOnSelectionChanged(selectionChangedCallback);
    }

    // Serialized fields
    [SerializeField]
    PinBoardAchievementCellController[] achievementCellControllers;

    // Private properties
    PinBoardAchievementCellController selectedAchievement;

    // Private methods
    IGamerAchievement[] Achievements { set {
        // Cells are matched by position, so the achievements must not outnumber
        // achievementCellControllers. Cells beyond the array length keep their earlier data.
        for(int i = 0; i < value.Length; i++) {
          IGamerAchievement hero = value[i];

          PinBoardAchievementCellController cellController = achievementCellControllers[i];

          cellController.Configure(i, hero, HandleCellTapped);
        }
      }
    }

    void RegisterOnSelectionChanged(PinBoardAchievementGridSelectionChanged callback) {
      // Removing before adding keeps a callback registered again from firing twice.
      onSelectionChanged -= callback;
      onSelectionChanged += callback;
    }

    void DeselectCurrentAchievement() {
      if(selectedAchievement != null) {
        selectedAchievement.Deselect();

        selectedAchievement = null;
      }
    }

    void SelectAchievement(PinBoardAchievementCellController cellController) {
      // The previous cell is deselected first, even when the new selection is null.
      DeselectCurrentAchievement();

      if(cellController != null) {
        cellController.Select();
      }

      selectedAchievement = cellController;

      if(onSelectionChanged != null) {
        onSelectionChanged(selectedAchievement == null ? null : selectedAchievement.GamerAchievement);
      }
    }

    // Handlers
    void HandleCellTapped(PinBoardAchievementCellController cellController) {
      // Tapping the selected cell again turns the selection off.
      SelectAchievement(selectedAchievement == cellController ? null : cellController);
    }
  }
}
