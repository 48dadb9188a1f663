/*
 * Binds ComponentDictionary to guild search cell types and dynamic-size scroller cell views,
 * adding no members.
 */
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.Controllers.Common.Cells;

namespace BridaFen.Pulse.App.Controllers.Guild
{
    public class GuildSearchCellPrefabDictionary : ComponentDictionary<GuildSearchListController.CellType, DynamicSizeEnhancedScrollerCellView>
    {
    }
}
