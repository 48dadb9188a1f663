/*
 * Wraps shop popup request data in a popup model by calling SetModel in the constructor.
 */
namespace BridaFen.Pulse.Presentation.Popups.Shop
{
    public class ShopPopupRequestModel : BasePopupModel<ShopPopupRequestData>
    {
        public ShopPopupRequestModel(ShopPopupRequestData requestData)
        {
            SetModel(requestData);
        }
    }

}
