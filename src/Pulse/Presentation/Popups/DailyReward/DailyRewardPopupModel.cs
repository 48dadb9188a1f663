/*
 * An event model holding the daily reward request. SetModel stores the request and raises the
 * event for listeners, and IsEmpty stays true until a request is set.
 */
using BridaFen.MVP.Common;

namespace BridaFen.Pulse.Presentation.Popups.DailyReward
{
    public class DailyRewardPopupModel : MonoEventModel<DailyRewardPopupModel>
    {
        DailyRewardRequestData _model;

        public override bool IsEmpty
        {
            get { return _model == null; }
        }

        public void SetModel(DailyRewardRequestData model)
        {
            _model = model;
            RaiseEvent(this);
        }

        public DailyRewardRequestData Data
        {
            get { return _model; }
        }
    }
}
