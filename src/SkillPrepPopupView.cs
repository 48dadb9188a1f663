/*
 * Skill-point preparation popup for a deck. Initialize must run first. It shows one slot per deck
 * position, fills the leading slots with characters and empties the rest. It also fills a dropdown
 * whose choice is forwarded as a string key. UpdateVisualState shows the remaining points as a
 * number, a fill ratio and a particle effect. RefreshDeckSlots pushes new slot state into the
 * slots by index.
 */
using System.Collections.Generic;
using System;
using BridaFen.Common.Singleton;
using BridaFen.MVP.Popups;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.UI;
using BridaFen.Pulse.Presentation.Views.DeckSceneModule;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using UnityEngine;
using UnityEngine.UI;

public class SkillPrepPopupView : MonoBehaviour
{

  [SerializeField]
  private SkillPrepPositionsController skillPrepSlots;

  [SerializeField]
  private NumberTextController skillPointsText;

  [SerializeField]
  private ParticleSystem spellPointEffects;

  [SerializeField]
  private Image fillImage;

  [SerializeField]
  private DropDownController dropDown;

  private List<BridaFen.Pulse.App.Controllers.Deck.SkillPrepSlot> slots;
  private System.Action<string> onDropDownSelected;

  public void Initialize(int deckLength, List<long> characterIds, List<IGamerDeckSlot> gamerSlots, System.Action<BridaFen.Pulse.App.Controllers.Deck.SkillPrepSlot, int> onSkillPointsValueChanged, System.Action<long> onSlotTapped, System.Action<string> onDropDownSelected)
  {
    this.onDropDownSelected = onDropDownSelected;

    skillPrepSlots.ShowSlotsForLength(deckLength);
    slots = skillPrepSlots.GetSlotsForLength(deckLength);

    int i = 0;

    // The first characterIds.Count slots get a character, its gamer slot and the callbacks. i
    // carries over so the next loop starts at the first unused slot.
    for (; i < characterIds.Count; i++)
    {
      slots[i].Initialize(characterIds[i], gamerSlots[i], onSkillPointsValueChanged, onSlotTapped);
    }

    // Remaining slots up to deckLength are set up empty, with id 0 and no callbacks.
    for (; i < deckLength; i++)
    {
      slots[i].Initialize(0, null, null, null);
    }

    var options = new List<string>(DeckConstants.AutoSkillPointsOptionLocalization.Keys);

    // Options are the keys of the auto-skill-points localization map, and -1 selects no initial
    // item.
    dropDown.Initialize(options.CastToList<object, string>(), -1, OnItemSelected);
  }

  /// <summary>
  /// The chosen cell's string content is passed to the callback captured in Initialize.
  /// </summary>
  private void OnItemSelected(int index, object cell)
  {
    var itemToUse = cell as DropDownStringCell;

    if (onDropDownSelected != null)
      onDropDownSelected(itemToUse.Content);
  }

  /// <summary>
  /// Fill is the ratio of available to maximum points. For example, 3 of 10 gives a fill of 0.3
  /// with the particles shown, and 0 points hides them.
  /// </summary>
  public void UpdateVisualState(int availableSkillPoints, int maxSkillPointsNumber)
  {
    skillPointsText.Value = availableSkillPoints;

    float fillAmount = (float)(availableSkillPoints) / (float)(maxSkillPointsNumber);
    fillImage.fillAmount = fillAmount;

    ShowParticleEffect(fillAmount > 0);
  }

  public void ShowParticleEffect(bool showParticle)
  {
    spellPointEffects.gameObject.SetActive(showParticle);
  }

  /// <summary>
  /// Indexes into the slots from Initialize, so deckSlots is expected to follow the same order as
  /// those slots.
  /// </summary>
  public void RefreshDeckSlots(List<IGamerDeckSlot> deckSlots)
  {
    for (int i = 0; i < deckSlots.Count; i++)
    {
      var gamerDeckSlot = deckSlots[i];

      slots[i].UpdateSlotState(gamerDeckSlot);
    }
  }
}
