/*
 * Shows one deck slot. Init reads the deck's leader id and, when it is not 0, creates a card for
 * that character under cardParent. A slot whose requirements are not met shows the not-met
 * feedback and a tinted overlay, and ignores clicks. Select and UnSelect toggle the met feedback
 * and the card's overlay colour. Dependencies come from Zenject, and PostInject hides both
 * feedback objects.
 */
using System;
using BridaFen.Pulse.App.Controllers.Card;
using BridaFen.Pulse.App.Controllers.ControllerModels;
using BridaFen.Pulse.App.Factories;
using BridaFen.Pulse.Domain.DeckModule.Services;
using BridaFen.Pulse.Domain.Services;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.Common
{
  public class DeckHolderController : MonoBehaviour
  {
    [Inject]
    private IDeckService _deckService;

    [Inject]
    private ICharacterService _characterService;

    [Inject]
    private BaseCardFactory _baseCardFactory;

    [SerializeField]
    private RectTransform cardParent;

    [SerializeField]
    private GameObject requirementsMetFeedback;

    [SerializeField]
    private GameObject requirementsNotMetFeedback;

    [SerializeField]
    private Color availableColor;
    [SerializeField]
    private Color notAvailableColor;
    [SerializeField]
    private Color availableColorText;
    [SerializeField]
    private Color notAvailableColorText;

    private int deckIndex;
    private bool meetRequirements = false;

    private Action<int> OnSlotClicked = (int a) => { };
    private BaseCardController cardController;

    [PostInject]
    private void PostInject()
    {
      requirementsMetFeedback.SetActive(false);
      requirementsNotMetFeedback.SetActive(false);
    }

    public void Init(int deckIndex, BridaFen.Pulse.Domain.Models.IStageInfo stageInfo, bool meetRequirements, Action<int> OnSlotClicked)
    {
      this.deckIndex = deckIndex;
      this.OnSlotClicked = OnSlotClicked;
      this.meetRequirements = meetRequirements;
      long leaderId = _deckService.GamerDecks[deckIndex].GetLeaderId();
      // A leader id of 0 means no leader: no card is created and cardController stays null.
      if (leaderId != 0)
      {
        cardController = _baseCardFactory.Create();
        var leaderModel = _characterService.GetCharacterById(leaderId);
        var cardControllerModel = new BaseCardControllerModel(leaderModel);
        cardController.Initialize(cardControllerModel);
        // SetParent keeps the world position by default, so scale and local position are reset
        // afterwards to fit the card into the slot.
        cardController.transform.SetParent(cardParent);
        cardController.transform.localScale = Vector3.one;
        cardController.transform.localPosition = Vector3.zero;
      }
      // Only a slot with a leader shows the not-met feedback; an empty slot that fails
      // requirements shows nothing.
      if (!meetRequirements)
      {
        if (leaderId != 0)
        {
          requirementsNotMetFeedback.SetActive(true);
          cardController.UpdateOverlayColor(notAvailableColor);
        }
      }
    }

    public void SlotClicked()
    {
      // Clicks on a slot that failed requirements are dropped, so callers only receive indices of
      // slots that met them.
      if (meetRequirements)
      {
        OnSlotClicked.Invoke(deckIndex);
      }
    }

    public void Select()
    {
      requirementsMetFeedback.SetActive(true);
      cardController.UpdateOverlayColor(availableColor);
    }

    public void UnSelect()
    {
      // A copy of availableColor with alpha 0 makes the overlay fully transparent.
      Color unselectedOverlay = availableColor;
      unselectedOverlay.a = 0;

      requirementsMetFeedback.SetActive(false);

      // Guards slots without a leader, where no card was created.
      if (cardController != null)
      {
        cardController.UpdateOverlayColor(unselectedOverlay);
      }
    }
  }
}
