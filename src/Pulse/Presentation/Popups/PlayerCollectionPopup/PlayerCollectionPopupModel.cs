/*
 * Binds BasePopupModel to PlayerCollectionPopupRequestData and adds no members of its own.
 */
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Presentation.Popups.PlayerCollectionPopup
{
    public class PlayerCollectionPopupModel : BasePopupModel<PlayerCollectionPopupRequestData>
    {
    }
}
