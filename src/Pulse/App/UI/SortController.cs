/*
 * Drives a dropdown of sort keys and turns selections into a key plus a reverse flag. Setup must
 * run first: it stores the callback, fills the dropdown and marks the starting key without calling
 * back. Choosing the key already active flips the reverse flag, choosing another resets it, and
 * each choice is reported to the callback.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using BridaFen.Pulse.Domain.LocalizationModule.Services;

namespace BridaFen.Pulse.App.UI
{
  public class SortController : MonoBehaviour
  {
    public string CurrentSortKey { get; private set; }
    public bool CurrentReverseSort { get; private set; }

    [SerializeField]
    private DropDownController dropDownController;

    [SerializeField]
    private bool switchSortOrder;

    [Zenject.Inject]
    private ILocalizationService _localizationService;

    private Action<string, bool> OnSelected;

    public void Setup(List<string> sortKeys, Action<string, bool> onSelected, Action onExpand = null, int startingOption = 0)
    {
      OnSelected = onSelected;

      dropDownController.Initialize(sortKeys.CastToList<object, string>(), startingOption, OnItemSelected, onExpand);
      // startingOption must be a valid index into sortKeys.
      CurrentSortKey = sortKeys[startingOption];

      SetDropDownText();
    }

    public void Expand(bool expand)
    {
      dropDownController.Expand(expand);
    }

    private void SetDropDownText()
    {
      // When enabled, the localized order label is appended to the text the dropdown shows;
      // reverse order reads as ascending.
      if (this.switchSortOrder)
      {
        string sortOrderLocKey;
        if (CurrentReverseSort)
        {
          sortOrderLocKey = "loc_sort_ascending";
        }
        else
        {
          sortOrderLocKey = "loc_sort_descending";
        }
        dropDownController.text.text += string.Format(
            " ({0}) ",
            _localizationService.GetStringForKey(
              sortOrderLocKey
            )
          );
      }
    }

    private void OnItemSelected(int index, object cell)
    {
      var dropDownStringCell = cell as DropDownStringCell;
      SetCurrentSortKey(dropDownStringCell.Content);
    }

    /// <summary>
    /// With keys Name and Date starting at Name: picking Name reports (Name, true), then Date
    /// reports (Date, false), then Date again reports (Date, true).
    /// </summary>
    private void SetCurrentSortKey(string key)
    {
      if (CurrentSortKey == key)
      {
        CurrentReverseSort = !CurrentReverseSort;
      }
      else
      {
        CurrentReverseSort = false;
      }

      CurrentSortKey = key;

      if (OnSelected != null)
        OnSelected(CurrentSortKey, CurrentReverseSort);

      SetDropDownText();
    }
  }

}
