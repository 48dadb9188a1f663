/*
 * Declares a callback type that takes a PopupResponseModel, the type IPopupRepository.Push
 * returns.
 */
using BridaFen.MVP.Popups.Messages;

namespace BridaFen.Pulse.App.Controllers.Common.PopupButtons
{
    public delegate void PopupClosedDelegate(PopupResponseModel model);
}
