/*
 * A conditional button whose click only goes through when the gamer can afford the price given to
 * SetItemPrice. If the gamer cannot afford it, the button plays the error sound and then, by the
 * price's product type, opens the EVBERA shop, the Gold shop for item id 1, or a currency info
 * popup for any other item. SetItemPrice also passes the price to the label when one is assigned.
 */
using Zenject;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.BankModule.Constants;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.Presentation.Popups.Shop;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.MVP.Popups.Messages;

namespace BridaFen.Pulse.App.Controllers.Common
{
    public class ConditionalPriceButtonController : ConditionalButtonController
    {
        [Inject]
        private IGamerService gamerService;

        [Inject]
        private IPopupRequestService _popupRequestService;

        [Inject]
        private IPopupService _popupService;

        [UnityEngine.SerializeField]
        private ItemPriceLabelController itemPriceLabelController;

        private IItemPrice currentItemPrice;

        public override bool OnClickedEventCondition()
        {
            // This reads the price stored by SetItemPrice, so that call has to come before any
            // click.
            return gamerService.CanAfford(currentItemPrice);
        }

        public override void OnClickedEventConditionNotMet()
        {
            AudioModule.AudioTriggerExtensions.PlaySfx(Domain.AudioModule.AudioTrigger.Error);

            // Product types other than EVBERA and ITEM (a currency) only get the error sound, with no popup.
            if (currentItemPrice.ProductType == BankConstants.ProductType.EVBERA)
            {
                OpenShopPopup(ShopPopupRequestData.RequestType.EVBERA);
            }
            else if(currentItemPrice.ProductType == BankConstants.ProductType.ITEM)
            {
                if(currentItemPrice.ItemId == 1L)
                {
                    OpenShopPopup(ShopPopupRequestData.RequestType.Gold);
                }
                else
                {
                    OpenCurrencyInfoPopup(currentItemPrice.ItemId);
                }
            }
        }

        private void OpenCurrencyInfoPopup(long itemId)
        {
            PopupRequestModel popupRequest = _popupRequestService.GetCurrencyInfoPopup("CurrencyInfoPopup", itemId);
            // The info popup is pushed with no loading screen, while OpenShopPopup pushes the shop
            // behind a black screen.
            _popupService.Push(popupRequest, LoadingType.None);
        }

        private void OpenShopPopup(ShopPopupRequestData.RequestType requestType)
        {
            PopupRequestModel popupRequest = _popupRequestService.GetShopPopupModel(requestType);
            _popupService.Push(popupRequest, LoadingType.BlackScreen);
        }      

        public void SetItemPrice(IItemPrice itemPrice)
        {
            currentItemPrice = itemPrice;

            if (itemPriceLabelController != null)
            {
                itemPriceLabelController.SetItemPrice(currentItemPrice);
            }
        }

        public void ShowPrice(bool show)
        {
            // Unlike SetItemPrice, this expects the label controller to be assigned.
            itemPriceLabelController.gameObject.SetActive(show);
        }
    }

}
