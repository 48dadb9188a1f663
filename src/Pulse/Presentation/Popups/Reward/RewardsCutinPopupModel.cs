/*
 * Holds the current RewardsCutinPopupRequestData and raises its event with itself on every
 * SetModel call. IsEmpty is true until non-null data is set; setting null empties it again and
 * still raises the event.
 */
using BridaFen.MVP.Common;

namespace BridaFen.Pulse.Presentation.Popups.Reward
{
    public class RewardsCutinPopupModel : MonoEventModel<RewardsCutinPopupModel>
    {
        private RewardsCutinPopupRequestData _model;

        public override bool IsEmpty
        {
            get
            {
                return _model == null;
            }
        }

        public void SetModel(RewardsCutinPopupRequestData model)
        {
            _model = model;
            RaiseEvent(this);
        }

        public RewardsCutinPopupRequestData Data
        {
            get
            {
                return _model;
            }
        }
    }
}
