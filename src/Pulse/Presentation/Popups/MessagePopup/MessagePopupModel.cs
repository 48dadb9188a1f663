/*
 * An event model holding the message popup request. SetModel stores the request and raises the
 * event for its listeners, and IsEmpty stays true until a request is set.
 */
using BridaFen.MVP.Common;

namespace BridaFen.Pulse.Presentation.Popups.MessagePopup
{
    public class MessagePopupModel : MonoEventModel<MessagePopupModel>
    {
        MessagePopupRequestData _model;

        public override bool IsEmpty
        {
            get
            {
                return _model == null;
            }
        }

        public void SetModel(MessagePopupRequestData model)
        {
            _model = model;
            RaiseEvent(this);
        }

        public MessagePopupRequestData Data
        {
            get { return _model; }
        }
    }
}
