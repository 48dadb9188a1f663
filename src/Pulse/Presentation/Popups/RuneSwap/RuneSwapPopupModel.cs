/*
 * Binds BasePopupModel to RuneSwapPopupRequestData and adds no members of its own.
 */
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Presentation.Popups.RuneSwap
{
    public class RuneSwapPopupModel : BasePopupModel<RuneSwapPopupRequestData>
    {
    }
}
