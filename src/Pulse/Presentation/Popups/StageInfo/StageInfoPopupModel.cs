/*
 * Popup model typed to stage info request data, adding no members of its own.
 */
namespace BridaFen.Pulse.Presentation.Popups.StageInfo
{
    public class StageInfoPopupModel : BasePopupModel<StageInfoPopupRequestData>
    {
    }
}
