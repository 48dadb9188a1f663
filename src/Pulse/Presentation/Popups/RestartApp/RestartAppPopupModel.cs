/*
 * Binds BasePopupModel to RestartAppPopupRequestData and adds no members of its own.
 */
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Presentation.Popups.RestartApp
{
    public class RestartAppPopupModel : BasePopupModel<RestartAppPopupRequestData>
    {
    }
}
