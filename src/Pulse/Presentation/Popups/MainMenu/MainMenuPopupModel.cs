/*
 * A popup model bound to MainMenuPopupRequestData, adding nothing to BasePopupModel.
 */
using BridaFen.Pulse.Presentation.Popups;

namespace BridaFen.Pulse.Presentation.Popups.MainMenu
{
    public class MainMenuPopupModel : BasePopupModel<MainMenuPopupRequestData>
    {

    }
}
