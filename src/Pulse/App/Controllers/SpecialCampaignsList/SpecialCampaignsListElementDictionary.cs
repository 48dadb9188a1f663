/*
 * Fixes ComponentDictionary's types so that each special-campaign element type maps to its cell
 * prefab.
 */
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.Controllers.Common.Cells;
using BridaFen.Pulse.Presentation.Models.SpecialCampaigns;

namespace BridaFen.Pulse.App.Controllers.SpecialCampaignsList
{
    public class SpecialCampaignsListElementDictionary : ComponentDictionary<SpecialCampaignsListElementType, DynamicSizeEnhancedScrollerCellView>
    {
        
    }
}
