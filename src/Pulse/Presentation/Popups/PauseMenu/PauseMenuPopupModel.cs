/*
 * Binds BasePopupModel to PauseMenuPopupRequestData and adds no members of its own.
 */
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Presentation.Popups.PauseMenu
{
    public class PauseMenuPopupModel : BasePopupModel<PauseMenuPopupRequestData>
    {
    }
}
