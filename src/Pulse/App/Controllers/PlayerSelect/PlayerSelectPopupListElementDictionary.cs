/*
 * Maps each player-picker row type to the cell prefab the scroll delegate instantiates and
 * measures.
 */
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Presentation.Popups.PlayerSelect;
using EnhancedUI.EnhancedScroller;

namespace BridaFen.Pulse.App.Controllers.PlayerSelect
{
    public class PlayerSelectPopupListElementDictionary
      : ComponentDictionary<PlayerSelectPopupListelementType, EnhancedScrollerCellView>
    { }
}
