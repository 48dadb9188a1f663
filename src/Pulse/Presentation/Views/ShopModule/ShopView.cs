/*
 * Shop tab buttons that show which tab is selected by height as well as interactability. The two
 * heights are read from the starting layout on Initialize. SelectTab assumes tabButtons and
 * buttons share indexes, so Initialize must run first.
 */
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.Controllers.ShopModule;
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.Presentation.Views.ShopModule
{
  public class ShopView : RadioButtons
  {
    private float selectedHeight;
    private float unselectedHeight;
    ShopTabButton[] tabButtons;


    /// <summary>
    /// Interactable buttons give the unselected height, and non-interactable ones give the selected
    /// height. If several buttons match a case, the last one read wins. If none is
    /// non-interactable, selectedHeight stays 0.
    /// </summary>
    public override void Initialize()
    {
      base.Initialize();
      this.tabButtons = new ShopTabButton[buttons.Length];
      for (var i = 0; i < buttons.Length; ++i)
      {
        if (buttons[i].IsInteractable())
        {
          unselectedHeight = buttons[i].GetComponent<LayoutElement>().preferredHeight;
        }
        else
        {
          selectedHeight = buttons[i].GetComponent<LayoutElement>().preferredHeight;
        }
        this.tabButtons[i] = buttons[i].gameObject.GetComponent<ShopTabButton>();
      }
    }

    /// <summary>
    /// The active button becomes non-interactable and gets the selected height. Every other button
    /// becomes interactable with the unselected height.
    /// </summary>
    public override Button activeButton
    {
      set
      {
        foreach (var button in buttons)
        {
          button.interactable = (button != value);
          button.GetComponent<LayoutElement>().preferredHeight = button.interactable ? unselectedHeight : selectedHeight;
        }
      }
    }

    /// <summary>
    /// Selects a tab by invoking the matching button's onClick, so it runs the same listeners as a
    /// real tap.
    /// </summary>
    public void SelectTab(ShopController.TabType tabType){
      for (var i = 0; i < tabButtons.Length; ++i)
      {
        if (tabButtons[i].TabType == tabType){
          this.buttons[i].onClick.Invoke();
        }
      }
    }
  }
}
