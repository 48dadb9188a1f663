/*
 * Holds the current PurchasePopupRequestData and raises its event with itself on every SetModel
 * call. IsEmpty is true until non-null data is set; setting null empties it again and still raises
 * the event.
 */
using BridaFen.MVP.Common;

namespace BridaFen.Pulse.Presentation.Popups.Purchase
{
    public class PurchasePopupModel : MonoEventModel<PurchasePopupModel>
    {
        private PurchasePopupRequestData _model;

        public override bool IsEmpty
        {
            get
            {
                return _model == null;
            }
        }

        public void SetModel(PurchasePopupRequestData model)
        {
            _model = model;
            RaiseEvent(this);
        }

        public PurchasePopupRequestData Data
        {
            get
            {
                return _model;
            }
        }
    }
}
