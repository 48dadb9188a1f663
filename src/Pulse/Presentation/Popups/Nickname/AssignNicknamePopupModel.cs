/*
 * Binds BasePopupModel to AssignNicknamePopupRequestData and adds no members of its own.
 */
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Presentation.Popups.Nickname
{
    public class AssignNicknamePopupModel : BasePopupModel<AssignNicknamePopupRequestData>
    {
    }
}
