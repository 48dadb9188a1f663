/*
 * Fills one pin-board achievement cell and reports taps to its grid. Configure stores the index
 * and achievement, sets the title and reward quantity, and rebuilds the reward view through the
 * reward info factory. It also passes the achievement to the state controller, which picks the
 * visual state. Select and Deselect forward to that state controller.
 */
using System;
using UnityEngine;
using Zenject;

using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Presentation.Views.Utils;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.Controllers.Localizaton;
using BridaFen.Pulse.App.Factories;

namespace BridaFen.Pulse.App.Controllers.PinBoard {
  public class PinBoardAchievementCellController : MonoBehaviour {
    public delegate void PinBoardAchievementCellTapped(PinBoardAchievementCellController controller);
    /// <summary>
    /// Holds the tap listeners, which HandleCellTapped invokes with this cell.
    /// </summary>
    PinBoardAchievementCellTapped onControllerTappedHandler;
    
    // Injected services
    [Inject]
    IRewardInfoFactory _rewardInfoFactory;

    // Serialized fields
    [SerializeField]
    LocalizationController titleController;
    [SerializeField]
    PinBoardAchievementCellStateController StateController;
    [SerializeField]
    NumberTextController rewardQuantityController;
    [SerializeField]
    Transform rewardContainer;

    // Public fields
    public IGamerAchievement GamerAchievement;
    public int Index;

    public UIRewardInfo currentReward;

    public void Configure(int index, IGamerAchievement gamerAchievement, PinBoardAchievementCellTapped tapCallback) {
      Index = index;
      GamerAchievement = gamerAchievement;

      TitleLK = gamerAchievement.AchievementModel.TitleLK;
      StateController.Configure(GamerAchievement);
      IReward reward = gamerAchievement.AchievementModel.Reward;
      rewardQuantityController.Value = reward.Quantity;

      // The previous reward view is destroyed before a new one is created, so configuring a cell
      // again does not stack reward views.
      if(currentReward != null) {
        GameObject.Destroy(currentReward.Transform.gameObject);
      }

      currentReward = _rewardInfoFactory.Create(reward);
      // Passing false keeps the new view's local transform values under the container.
      currentReward.Transform.SetParent(rewardContainer, false);
      currentReward.FixRectTransform();

      RegisterOnTapped(tapCallback);
    }

    public void Select() {
      StateController.Select();
    }

    public void Deselect() {
      StateController.Deselect();
    }

    /// <summary>
    /// Removing before adding means that calling Configure again with the same callback leaves it
    /// registered once.
    /// </summary>
    void RegisterOnTapped(PinBoardAchievementCellTapped callback) {
      onControllerTappedHandler -= callback;
      onControllerTappedHandler += callback;
    }

    string TitleLK { set {
        // The title controller is optional, and without one the title is skipped.
        if(titleController == null) {
          return;
        }

        titleController.LocalizeText(value);
      }
    }


    // Handlers
    public void HandleCellTapped() {
      if(onControllerTappedHandler != null) {
        onControllerTappedHandler(this);
      }
    }
  }
}
