/*
 * Divider row in the special-campaign list. It adds nothing to its text cell base type.
 */
using UnityEngine;
using UnityEngine.UI;
using EnhancedUI.EnhancedScroller;
using BridaFen.Pulse.App.Controllers.Common.Cells;

namespace BridaFen.Pulse.Presentation.Views.SpecialCampaigns.Cells
{
  public class SpecialCampaignsListDividerView : TextEnhancedScrollerCell
  {
  }
}
