/*
 * Plays a sequence of persuade results one character at a time, then signals completion.
 * StartPersuade adds every character's card and progress to the view, then moves to index 0 and
 * starts that character's animation. After StartChances plays the chance animation, FinishPersuade
 * shows a fusion or reveal popup for a successful entry with an added character, and that popup's
 * callback moves to the next character. Other entries move on at once. Once the index passes the
 * last entry OnPersuadeDone runs. gamerCharacters keeps the owned character ids used for the
 * card-collection achievement count.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using Zenject;

using BridaFen.MVP.Popups.Messages;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.Services;

using DG.Tweening;

using BridaFen.Pulse.Presentation.Views.Persuade;

using BridaFen.Pulse.App.Controllers.Card;
using BridaFen.Pulse.App.Factories;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.StoreAchievementDataModule.Services;

namespace BridaFen.Pulse.App.Controllers.Persuade {
  public class PersuadeController : MonoBehaviour {
    // Injected Services
    [Inject]
    ICharacterService _characterService;
    [Inject]
    BaseCardFactory _baseCardFactory;
    [Inject]
    IPopupRequestService _popupRequestService;
    [Inject]
    IPopupService _popupService;
    [Inject]
    IStoreAchievementDataService _achievementService;
    [Inject]
    IGamerService _gamerService;

    // Serialized fields
    [SerializeField]
    UIPersuadeView persuadeView;

    IStageCharacterPersuade[] persuadeCharacters;
    Action OnPersuadeDone;

    List<long> gamerCharacters;

    /// <summary>
    /// Starts at -1 so the first GoToNextPersuade lands on index 0.
    /// </summary>
    int currentIndex = -1;

    /// <summary>
    /// True once currentIndex has passed the last entry. For example, with 3 characters index 3 is
    /// done.
    /// </summary>
    bool IsDone { get { return currentIndex > persuadeCharacters.Length - 1; } }

    [PostInject]
    void Initialize() {
      // Takes the owned ids, which StartPersuade and FinishPersuade adjust as reveals are shown.
      gamerCharacters = _gamerService.GetGamerCharacterIdsList();
    }

    public void StartPersuade(IStageCharacterPersuade[] persuadeCharacters, Action onPersuadeDone) {
      OnPersuadeDone += onPersuadeDone;

      this.persuadeCharacters = persuadeCharacters;

      // Characters are added to the view from the last entry to the first.
      for(int i = persuadeCharacters.Length - 1; i >= 0 ; --i) {
        var characterModel = _characterService.GetCharacterById(persuadeCharacters[i].CharacterId);

        persuadeView.AddCharacterWithChance(CreateCardController(characterModel),
          characterModel.LocalizedName,
          characterModel.Id,
          persuadeCharacters[i].ProgressBefore,
          persuadeCharacters[i].ProgressAfter,
          persuadeCharacters[i].Success);

        if(persuadeCharacters[i].AddCharacterResult != null && persuadeCharacters[i].Success) {
          ICharacterProfileStats characterProfile = _characterService.GetCharacterProfileStatsById(persuadeCharacters[i].AddCharacterResult.CharacterId);

          int fusion = characterProfile.Fusion;

          // With fusion 0 the id is removed here and added back in FinishPersuade when its reveal
          // popup is shown. The collection count therefore grows one reveal at a time.
          if(fusion == 0) {
            gamerCharacters.Remove(characterProfile.Id);
          }
        }
      }

      GoToNextPersuade();
    }

    void FinishPersuade() {
      if(persuadeCharacters[currentIndex].AddCharacterResult != null && persuadeCharacters[currentIndex].Success) {
        ICharacterProfileStats characterProfile = _characterService.GetCharacterProfileStatsById(persuadeCharacters[currentIndex].AddCharacterResult.CharacterId);

        int fusion = characterProfile.Fusion;

        // A fusion above zero shows the fusion popup and leaves gamerCharacters unchanged.
        // Otherwise the reveal popup is shown, the id is added back and the collection achievement
        // is checked.
        if(fusion > 0) {
          PopupRequestModel fusionPopup = _popupRequestService.GetCardFusionPopup(
            "CardFusionCutInPopup",
                      persuadeCharacters[currentIndex].AddCharacterResult.CharacterId,
                      fusion,
                      () => {
                        GoToNextPersuade();
                      });

          _popupService.Push(fusionPopup, LoadingType.TimeBasedSpinnerOverlay);
        } else {
          gamerCharacters.Add(characterProfile.Id);

          PopupRequestModel popupRequest = _popupRequestService.GetCardRevealPopup(
            "CardRevealCutInPopup",
                    persuadeCharacters[currentIndex].AddCharacterResult.CharacterId, true, () => {
                      GoToNextPersuade();
                    });

          _popupService.Push(popupRequest, LoadingType.TimeBasedSpinnerOverlay);

          // The count passed here already includes the card just revealed.
          _achievementService.CheckCardCollectionAchievements(gamerCharacters.Count, 1);
        }
      } else {
        GoToNextPersuade();
      }
    }

    /// <summary>
    /// Moves the shared index on. It is called once from StartPersuade and then once per entry from
    /// FinishPersuade's popup callbacks or its no-capture branch.
    /// </summary>
    void GoToNextPersuade() {
      currentIndex++;

      if(IsDone) {
        OnPersuadeDone();
      } else {
        persuadeView.StartMainCharacterAnimation(persuadeCharacters[currentIndex].CharacterId);
      }
    }

    AbstractCardController CreateCardController(ICharacter characterModel) {
      AbstractCardController cardController = _baseCardFactory.Create();

      cardController.UpdateCharacter(characterModel);

      return cardController;
    }

    public void SkipMainCharacterAnimation() {
      persuadeView.SkipCharacterAnimation();
    }

    /// <summary>
    /// FinishPersuade runs when the view's chance animation ends and handles the character at
    /// currentIndex.
    /// </summary>
    public void StartChances() {
      persuadeView.StartChancesAnimation(FinishPersuade);
    }
  }
}
