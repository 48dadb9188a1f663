/*
 * Popup for spending items to raise a skill level. Initialize fills the labels, captures the
 * callbacks and sets the starting level. The add and subtract handlers move one level and one item
 * at a time. Select redraws the highlight, counters and button states. Accept reports how many
 * items were used.
 */
using BridaFen.Pulse.Presentation.Views.CardDetails;
using BridaFen.Pulse.App.Controllers.Common;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using BridaFen.Pulse.Domain.GamerModule.Constants;

namespace BridaFen.Pulse.Presentation.Views.SkillTrain
{
  public class SkillTrainPopupView : MonoBehaviour
  {
    [Header("Skill / Max Level labels")]
    [SerializeField]
    private List<Text> labels;

    [SerializeField]
    [Header("Number Text Fields")]
    private NumberTextController currentLevelLabel;
    [SerializeField]
    private NumberTextController maxLevelLabel;
    [SerializeField]
    private NumberTextController currentAmountLabel;
    [SerializeField]
    private NumberTextController maxAmountLabel;

    [Header("Titles for Localization")]
    [SerializeField]
    private ExtendedTextController titleLabel;
    [SerializeField]
    private ExtendedTextController descriptionLabel;
    [SerializeField]
    private ExtendedTextController firstDividerLabel;
    [SerializeField]
    private ExtendedTextController secondDividerLabel;

    [Header("Number Colors")]
    [SerializeField]
    private Color selectedLabelColor;
    [SerializeField]
    private Color usedItemColor;

    [Header("Buttons")]
    [SerializeField]
    private Button addPointButton;
    [SerializeField]
    private Button removePointButton;
    [SerializeField]
    private Button useButton;

    /// <summary>
    /// A value of -1 means there is no level cap, and the add checks test for it explicitly.
    /// </summary>
    private int maxLevel;
    /// <summary>
    /// Zero-based: level N is index N-1. It can move past the last label when maxLevel is -1.
    /// </summary>
    private int selectedIndex;
    /// <summary>
    /// Items still unspent. It is always between 0 and maxItemAmount.
    /// </summary>
    private int itemAmount;
    private int maxItemAmount;

    /// <summary>
    /// The default no-op callbacks keep Accept and Cancel harmless if Initialize returned early.
    /// </summary>
    private Action<int> onAcceptButtonClicked = (levelUpAmount) =>
    {
    };

    private Action onCancelButtonClicked = () =>
    {
    };

    /// <summary>
    /// Does nothing at all when the label list and the text list are missing or differ in length.
    /// In that case the callbacks and counters keep their previous values.
    /// </summary>
    public void Initialize(List<string> textList, int startingLevel, int maxLevel, int maxLevelDisplay, int itemAmount, string titleString, string descriptionString, string firstDividerString, string secondDividerString, Action<int> onAcceptButtonClicked, Action onCancelButtonClicked)
    {
      if (labels == null || textList == null || labels.Count != textList.Count)
      {
        return;
      }

      this.onCancelButtonClicked = onCancelButtonClicked;
      this.onAcceptButtonClicked = onAcceptButtonClicked;
      this.itemAmount = itemAmount;
      this.maxItemAmount = itemAmount;

      this.maxLevel = maxLevel;

      for (int i = 0; i < labels.Count; i++)
      {
        labels[i].text = textList[i];
      }

      maxLevelLabel.Value = maxLevelDisplay;
      maxAmountLabel.Value = itemAmount;

      titleLabel.LocalizationKey = titleString;
      descriptionLabel.LocalizationKey = descriptionString;
      firstDividerLabel.LocalizationKey = firstDividerString;
      secondDividerLabel.LocalizationKey = secondDividerString;

      selectedIndex = startingLevel - 1;
      Select();
    }

    /// <summary>
    /// Each step up costs one item. Example: maxLevel 5, starting level 2 and 3 items allow moves
    /// from index 1 up to 4, leaving 0 items.
    /// </summary>
    public void OnAddButtonClicked()
    {
      if (this.itemAmount > 0)
      {
        if (this.selectedIndex < this.maxLevel - 1 || this.maxLevel == -1)
        {
          this.selectedIndex++;
          this.itemAmount--;
          Select();
        }
      }
    }

    /// <summary>
    /// Steps back only while above level 1 and only while some items have been spent, so it refunds
    /// exactly what add consumed.
    /// </summary>
    public void OnSubstactButtonClicked()
    {
      if (this.selectedIndex > 0 && this.itemAmount < this.maxItemAmount)
      {
        this.selectedIndex--;
        this.itemAmount++;
        Select();
      }
    }

    /// <summary>
    /// Reports the number of items used, not the level. In the example above, accepting after three
    /// adds passes 3.
    /// </summary>
    public void OnAcceptButtonClicked()
    {
      int selectedItemAmount = this.maxItemAmount - this.itemAmount;
      if (this.onAcceptButtonClicked != null)
        this.onAcceptButtonClicked(selectedItemAmount);
    }

    public void OnCancelButtonClicked()
    {
      if (this.onCancelButtonClicked != null)
        this.onCancelButtonClicked();
    }

    /// <summary>
    /// Clamping affects only which label is highlighted, so past the last label the final one stays
    /// lit. The level number shows the unclamped index plus 1. The counters turn from white to the
    /// accent colors once any item is used. Use is enabled only after at least one item has been
    /// spent.
    /// </summary>
    public void Select()
    {
      int clampedIndex = Mathf.Clamp(this.selectedIndex, 0, labels.Count - 1);

      // Update skill label colors
      for (int i = 0; i < labels.Count; i++)
      {
        labels[i].color = (i != clampedIndex) ? Color.white : selectedLabelColor;
      }

      currentAmountLabel.Text.color = (itemAmount == maxItemAmount) ? Color.white : usedItemColor;
      currentAmountLabel.Value = this.itemAmount;

      currentLevelLabel.Text.color = (itemAmount == maxItemAmount) ? Color.white : selectedLabelColor;
      currentLevelLabel.Value = this.selectedIndex + 1;

      removePointButton.interactable = this.itemAmount < this.maxItemAmount && clampedIndex > 0;
      addPointButton.interactable = this.itemAmount > 0 && (this.selectedIndex < this.maxLevel - 1 || this.maxLevel == -1);
      useButton.interactable = this.maxItemAmount > 0 && this.itemAmount < this.maxItemAmount;
    }
  }
}
