/*
 * What may follow a result popup, with None as value 0.
 */
namespace BridaFen.Pulse.App.Controllers.PopupControllers
{
    public enum ActionsAfterResultPopup
    {
        None,
        Hint,
        GoToMap,
        Replay,
        NextStage
    }
}
