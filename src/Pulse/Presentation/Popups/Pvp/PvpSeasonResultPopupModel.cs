/*
 * Holds the current PvpSeasonResultPopupRequestData and raises its event with itself on every
 * SetModel call. IsEmpty is true until non-null data is set; setting null empties it again and
 * still raises the event.
 */
using BridaFen.MVP.Common;

namespace BridaFen.Pulse.Presentation.Popups.Pvp
{
    public class PvpSeasonResultPopupModel : MonoEventModel<PvpSeasonResultPopupModel>
    {
        private PvpSeasonResultPopupRequestData _model;

        public override bool IsEmpty
        {
            get
            {
                return _model == null;
            }
        }

        public void SetModel(PvpSeasonResultPopupRequestData model)
        {
            _model = model;
            RaiseEvent(this);
        }

        public PvpSeasonResultPopupRequestData Data
        {
            get
            {
                return _model;
            }
        }
    }
}
