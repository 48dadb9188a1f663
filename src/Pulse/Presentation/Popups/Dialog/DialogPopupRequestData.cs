/*
 * Wraps the IDialog model that a dialog popup is opened with.
 */
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Presentation.Popups.Dialog
{
    public class DialogPopupRequestData
    {
        public IDialog dialogModel;

        public DialogPopupRequestData(IDialog dialogModel)
        {
            this.dialogModel = dialogModel;
        }
    }
}
