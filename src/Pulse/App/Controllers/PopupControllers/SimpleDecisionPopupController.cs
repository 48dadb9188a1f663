/*
 * Defines request data fixed at construction (title, message, accept and cancel callbacks) and a
 * popup that shows the title and message. Either choice runs its matching callback when one is set
 * and then closes the popup.
 */
using BridaFen.MVP.Popups.Base;
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.App.Controllers.PopupControllers
{
    public class SimpleDecisionPopupRequestData
    {
        public string Title { get; private set; }
        public string Message { get; private set; }
        public System.Action AcceptAction { get; private set; }
        public System.Action CancelAction { get; private set; }

        public SimpleDecisionPopupRequestData(string title, string message, System.Action acceptAction, System.Action cancelAction)
        {
            Title = title;
            Message = message;
            AcceptAction = acceptAction;
            CancelAction = cancelAction;
        }
    }

    public class SimpleDecisionPopupController : BasePopupController<SimpleDecisionPopupRequestData>
    {
        [SerializeField]
        private Text title;
        [SerializeField]
        private Text message;

        public override void Initialize()
        {
            // A null request leaves both texts unchanged.
            if (_modelData != null)
            {
                title.text = _modelData.Title;
                message.text = _modelData.Message;
            }
        }

        public void CancelDecision()
        {
            // The callback runs before Close, so it still executes while this popup is open.
            if (_modelData.CancelAction != null)
            {
                _modelData.CancelAction();
            }
            Close();
        }

        public void AcceptDecision()
        {
            if (_modelData.AcceptAction != null)
            {
                // A null accept action just closes the popup.
                _modelData.AcceptAction();
            }
            Close();
        }
    }
}
