/*
 * A popup model bound to DialogPopupRequestData, adding nothing to BasePopupModel.
 */
using BridaFen.Pulse.Presentation.Popups;

namespace BridaFen.Pulse.Presentation.Popups.Dialog
{
    public class DialogPopupModel : BasePopupModel<DialogPopupRequestData>
    {
    }
}
