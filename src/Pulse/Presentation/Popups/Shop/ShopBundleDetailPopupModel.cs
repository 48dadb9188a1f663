/*
 * Holds the current ShopBundleDetailRequestData and raises its event with itself on every SetModel
 * call. IsEmpty is true until non-null data is set; setting null empties it again and still raises
 * the event.
 */
using BridaFen.MVP.Common;

namespace BridaFen.Pulse.Presentation.Popups.Shop
{
    public class ShopBundleDetailPopupModel : MonoEventModel<ShopBundleDetailPopupModel>
    {
        private ShopBundleDetailRequestData _model;

        public override bool IsEmpty
        {
            get
            {
                return _model == null;
            }
        }

        public void SetModel(ShopBundleDetailRequestData model)
        {
            _model = model;
            RaiseEvent(this);
        }

        public ShopBundleDetailRequestData Data
        {
            get
            {
                return _model;
            }
        }
    }
}
