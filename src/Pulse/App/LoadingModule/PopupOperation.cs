/*
 * Popup stack operations, with None as 0, then push, pop and clear.
 */
using BridaFen.MVP.Popups.Messages;
using BridaFen.Pulse.Presentation.Popups;

namespace BridaFen.Pulse.App.LoadingModule
{
    public enum PopupOperation
    {
        None = 0,
        Push,
        Pop,
        Clear
    }
}
