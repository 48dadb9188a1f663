/*
 * Wraps purchase popup request data in a popup model by passing it to SetModel in the constructor.
 */
namespace BridaFen.Pulse.Presentation.Popups.Shop
{
    public class ShopItemPurchasePopupRequestModel : BasePopupModel<ShopItemPurchasePopupRequestData>
    {
        public ShopItemPurchasePopupRequestModel(ShopItemPurchasePopupRequestData requestData)
        {
            SetModel(requestData);
        }
    }
}
