/*
 * Holds the current NewsPopupRequestData and notifies listeners through RaiseEvent on every
 * SetModel call. IsEmpty stays true until non-null data is set; setting null empties it again and
 * still raises the event.
 */
using BridaFen.MVP.Common;

namespace BridaFen.Pulse.Presentation.Popups.News
{
    public class NewsPopupModel : MonoEventModel<NewsPopupModel>
    {
        private NewsPopupRequestData _model;

        public override bool IsEmpty
        {
            get
            {
                return _model == null;
            }
        }

        public void SetModel(NewsPopupRequestData model)
        {
            _model = model;
            RaiseEvent(this);
        }

        public NewsPopupRequestData Data
        {
            get
            {
                return _model;
            }
        }
    }
}
