/*
 * Popup model typed to vessel info request data, adding no members of its own.
 */
namespace BridaFen.Pulse.Presentation.Popups.VesselInfo
{
    public class VesselInfoPopupModel : BasePopupModel<VesselInfoPopupRequestData>
    {
    }
}
