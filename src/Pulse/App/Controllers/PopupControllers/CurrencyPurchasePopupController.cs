/*
 * Drives a popup that, based on the request's product type, either fetches bundles through the LCD
 * controller and shows them sorted, or, for ITEM requests with the gold currency id, shows the
 * bank service's gold purchases. StartLoading shows a spinner and disables the view's buttons, and
 * StopLoading reverses both. Each flow therefore calls StopLoading when it finishes or hands that
 * off to a callback. A gold purchase may first sync and check the EVBERA balance, then calls the
 * purchase service and shows a confirmation popup or processes the error. Bundle purchases go
 * straight to the LCD controller, whose loading events were subscribed in Initialize.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Zenject;
using BridaFen.MVP.Popups.Base;
using BridaFen.Pulse.Presentation.Popups.Shop;
using BridaFen.Pulse.Presentation.Views.ShopModule;
using BridaFen.Pulse.Domain.BankModule.Services;
using BridaFen.Pulse.Domain.PurchaseModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.BankModule.Constants;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.App.LCDControllers;
using BridaFen.Pulse.Domain.ErrorModule;
using BridaFen.Pulse.Domain.ErrorModule.Constants;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.App.Enums;
using BridaFen.MVP.Popups.Messages;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.App.Controllers.ErrorController;
using BridaFen.Pulse.App.LoadingModule;

namespace BridaFen.Pulse.App.Controllers.PopupControllers
{
    /// <summary>
    /// Lists premium (EVBERA) bundles or in-game gold offers depending on the request, and runs
    /// purchases while buttons are disabled.
    /// </summary>
    public class CurrencyPurchasePopupController : BasePopupController<CurrencyPurchaseRequestData>
    {
        [SerializeField]
        CurrencyPurchasePopupView currencyPurchaseView;

        [Inject]
        ILocalizationService _localizationService;
        [Inject]
        private ILoadingService _loadingService;        
        [Inject]
        IBankService _bankService;
        [Inject]
        IPurchaseService _purchaseService;
        [Inject]
        LCDController _lcdController;
        [Inject]
        IGamerService _gamerService;
        [Inject]
        IPopupRequestService _popupRequestService;
        [Inject]
        IPopupService _popupService;
        [Inject]
        IErrorController _errorController;

        public List<LCD.Bank.VCBundle> EVBERAOffers { get; private set; }
        public List<IPurchase> GoldOffers { get; private set; }
        /// <summary>
        /// This reads _modelData directly, so Initialize checks _modelData for null before
        /// switching on it.
        /// </summary>
        public BankConstants.ProductType ProductType { get { return _modelData.productType; } }

        public override void Initialize()
        {
            // Loading starts before setup. The ITEM branch stops it right away, and the EVBERA
            // branch stops it in EVBERAPackageOffersCallback.
            StartLoading();
            currencyPurchaseView.Setup(this);
            if(_modelData!= null)
            {
                switch (ProductType)
                {
                    case BankConstants.ProductType.EVBERA:
                        // Subscribing to the LCD loading events lets LCD operations, including
                        // later bundle purchases, drive the spinner and the button state.
                        _lcdController.OnShowLoading += StartLoading;
                        _lcdController.OnHideLoading += StopLoading;
                        _lcdController.GetBankItems(EVBERAPackageOffersCallback);
                        break;
                    case BankConstants.ProductType.ITEM:
                        long currencyId = _modelData.itemId;
                        // Only the gold currency id shows offers; any other id just stops loading
                        // with nothing shown.
                        switch (currencyId)
                        {
                            case (long)BankConstants.CurrencyType.GOLD:
                                GoldOffers = _bankService.GetGoldPurchases();
                                currencyPurchaseView.ShowGoldOffers();
                                break;
                            default:
                                break;
                        }
                        StopLoading();
                        break;
                    default:
                        break;
                }
                
            }
        }

        public void AttempGoldPurchase(IPurchase purchase)
        {
            StartLoading();
            // A purchase costing no EVBERA skips the balance sync and goes straight to the purchase
            // call.
            if(purchase.EvberaCost == 0)
            {
                OnBalanceCheckSuccessful(purchase);
            }
            else
            {
                // The sync callback reports whether the balance covers the cost and sends the flow
                // to the purchase call or to the top-up popup.
                _bankService.CanAffordEVBERAAfterSync(purchase.EvberaCost, (canAfford) =>
                {
                    if (canAfford)
                        OnBalanceCheckSuccessful(purchase);
                    else
                        OnBalanceCheckError(purchase);
                }, null);
            }                        
        }
        
        private void OnBalanceCheckSuccessful(IPurchase purchase)
        {
            // The purchase id is cast to int for the purchase service. Success shows a
            // confirmation, and failure goes to OnPurchaseError.
            _purchaseService.Purchase<BaseResponse>((int)purchase.Id, OnGoldPurchaseCallbackSuccess, OnPurchaseError);                                    
        }

        private void OnPurchaseError(IErrors error)
        {
            // Loading is stopped after the error controller has handled the error.
            _errorController.ProcessError(error, null, ErrorConstants.ErrorAction.NONE);
            StopLoading();
        }

        private void OnBalanceCheckError(IPurchase purchase)
        {
            // When the balance is too low, this opens another currency purchase popup for the
            // purchase's cost type and product. Loading stays on until the callback passed here
            // runs StopLoading.
            PopupRequestModel request = _popupRequestService.GetCurrencyPurchasePopup("CurrencyPurchasePopup",
                                                                             purchase.CostType,
                                                                             purchase.ProductId,
                                                                             () => { StopLoading(); },
                                                                             null);
			_popupService.Push(request, LoadingType.TimeBasedSpinnerOverlay, false, false, null);
        }

        public void AttempEVBERAPurchase(LCD.Bank.VCBundle bundle)
        {
            // StartLoading is not called here; the spinner relies on the LCD loading events hooked
            // in Initialize.
            _lcdController.PurchaseBankItem(bundle);            
        }

        private void OnGoldPurchaseCallbackSuccess(BaseResponse response)
        {
            // Both callbacks passed to the OK popup call StopLoading, so the buttons are
            // re-enabled whichever one fires.
            PopupRequestModel confirmationRequestModel = _popupRequestService.GetSimpleOKPopup("StandardPopup",
                _localizationService.GetStringForKey(BankConstants.currencyPurchaseTitleKey[BankConstants.CurrencyType.GOLD]),
                _localizationService.GetStringForKey(BankConstants.currencyPurchaseDescKey[BankConstants.CurrencyType.GOLD]),
                () => { StopLoading(); },
                () => { StopLoading(); },
                true
                );
            _popupService.Push(confirmationRequestModel, LoadingType.TimeBasedSpinnerOverlay, false, false, null);
        }

        private void EVBERAPackageOffersCallback(List<LCD.Bank.VCBundle> bundles)
        {
            // Only the first bundle's price picks the sort key. A negative price there sorts the
            // whole list ascending by usdPrice; otherwise it is sorted ascending by price. An
            // empty list is shown as it is.
            if(bundles.Count > 0)
            {
                if (bundles[0].price < 0)
                {
                    bundles.Sort((b1, b2) => (b1.usdPrice.CompareTo(b2.usdPrice)));
                }
                else {
                    bundles.Sort((b1, b2) => (b1.price.CompareTo(b2.price)));
                }
            }
            
            EVBERAOffers = bundles;
            currencyPurchaseView.ShowEVBERAOffers();
            StopLoading();
        }        

        protected void StartLoading()
        {
            _loadingService.StartLoading(LoadingType.SpinnerOverlay);
            currencyPurchaseView.SetButtonsEnabled(false);
        }

        /// <summary>
        /// The default matches the overlay type that StartLoading starts.
        /// </summary>
        protected void StopLoading(LoadingType loadingType = LoadingType.SpinnerOverlay)
        {
            _loadingService.StopLoading(loadingType);
            currencyPurchaseView.SetButtonsEnabled(true);
        }
        

    }
}
