/*
 * Popup model typed to help popup request data, adding no members of its own.
 */
namespace BridaFen.Pulse.Presentation.Popups.StandardHelpPopup
{
    public class StandardHelpPopupModel : BasePopupModel<StandardHelpPopupRequestData>
    {
    }
}
