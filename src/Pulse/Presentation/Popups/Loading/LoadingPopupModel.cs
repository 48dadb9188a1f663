/*
 * A popup model bound to LoadingPopupRequestData, adding nothing to BasePopupModel.
 */
using BridaFen.Pulse.Presentation.Popups;

namespace BridaFen.Pulse.Presentation.Popups.Loading
{
    public class LoadingPopupModel : BasePopupModel<LoadingPopupRequestData>
    {

    }
}
