/*
 * Tab menu for the shop. It passes one shop controller to every tab controller and switches to a
 * tab by its type. Both methods do nothing when there are no submenus.
 */
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.Controllers.ShopModule;
using UnityEngine;

namespace BridaFen.Pulse.Presentation.Views.ShopModule
{
  public class ShopTabMenu : RadioMenu<ShopTabController>
  {
    public void SetController(ShopController controller)
    {
      if (this.submenuList != null)
      {
        for (var i = 0; i < this.submenuList.Length; ++i)
        {
          submenuList[i].Setup(controller);
        }
      }
    }

    /// <summary>
    /// Every tab whose type matches is navigated to. If no tab matches, the selection stays as it
    /// was.
    /// </summary>
    public void SelectTab(ShopController.TabType tabType)
    {
      if (this.submenuList != null)
      {
        for (var i = 0; i < this.submenuList.Length; ++i)
        {
          if (submenuList[i].GetTabType() == tabType)
          {
            this.GoToSubmenu(submenuList[i]);
          }
        }
      }
    }
  }
}
