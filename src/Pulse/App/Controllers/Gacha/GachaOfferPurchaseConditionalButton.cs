/*
 * A price button for a gacha offer. When the base class's purchase condition is met, it may first
 * ask the player to confirm. If the button view requests confirmation, the popup's confirm action
 * runs ProceedWithPurchase; otherwise that runs at once. SetGachaOfferPurchaseButtonController
 * must be called before any click, because every path reads buttonController.
 */
using BridaFen.MVP.Popups.Messages;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.Domain.BankModule.Constants;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Presentation.Views.ShopModule;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.Gacha
{
    public class GachaOfferPurchaseConditionalButton : ConditionalPriceButtonController
    {
        [Inject] private ILocalizationService _localizationService;

        [Inject] private IPopupRequestService _popupRequestService;

        [Inject] private IPopupService _popupService;

        [Inject] private IDataModelService _dataModelService;

        private GachaOfferPurchaseButtonView buttonController;

        public void SetGachaOfferPurchaseButtonController(GachaOfferPurchaseButtonView buttonController)
        {
            this.buttonController = buttonController;
        }

        public override void OnClickedEventConditionMet()
        {
            if (buttonController.ShouldShowPurchaseConfirmationPopup)
            {
                // The title key is formatted with the localized gacha name. The body key is
                // formatted with the offer price and the currency name; for example, a price of
                // 300 in EVBERA passes 300 and the localized "loc_item_evbera" string.
                PopupRequestModel requestModel = _popupRequestService.GetPurchaseConfirmationPopup(
                    "StandardPopup",
                    _localizationService.GetStringForKey(
                        "loc_gacha_purchase_confirmation_title",
                        _localizationService.GetStringForKey(buttonController.GamerGachaOffer.GamerGacha.NameLK)
                    ),
                    _localizationService.GetStringForKey(
                        "loc_gacha_purchase_confirmation_body",
                        buttonController.GamerGachaOffer.Price,
                        GetCurrencyName()
                    ),
                    ProceedWithPurchase,
                    null
                );

                _popupService.Push(requestModel, LoadingType.TimeBasedSpinnerOverlay, false, false, null);
            }
            else
            {
                ProceedWithPurchase();
            }
        }

        private void ProceedWithPurchase()
        {
            // Calling the base method directly skips this override, so confirming does not show
            // the popup again.
            base.OnClickedEventConditionMet();
        }

        /// <summary>
        /// EVBERA uses a fixed key. Other product types look up the currency item by ProductId in
        /// master data and localize its name.
        /// </summary>
        private string GetCurrencyName()
        {
            if (buttonController.GamerGachaOffer.ProductType == BankConstants.ProductType.EVBERA)
            {
                return _localizationService.GetStringForKey("loc_item_evbera");
            }

            IItem currency = _dataModelService.GetMasterDataModelEntryById<IItem>(buttonController.GamerGachaOffer.ProductId);
            return _localizationService.GetStringForKey(currency.NameLK);
        }
    }
}
