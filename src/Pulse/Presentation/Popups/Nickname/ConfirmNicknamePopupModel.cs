/*
 * Binds BasePopupModel to ConfirmNicknamePopupRequestData and adds no members of its own.
 */
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Presentation.Popups.Nickname
{
    public class ConfirmNicknamePopupModel : BasePopupModel<ConfirmNicknamePopupRequestData>
    {
    }
}
