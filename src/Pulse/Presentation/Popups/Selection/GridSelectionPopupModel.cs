/*
 * Binds BasePopupModel to GridSelectionPopupRequestData and adds no members of its own.
 */
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Presentation.Popups.Selection
{
    public class GridSelectionPopupModel : BasePopupModel<GridSelectionPopupRequestData>
    {
    }
}
