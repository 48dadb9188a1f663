/*
 * Drives the gacha detail screen. Setup fetches one gamer gacha by id, fills the view and the
 * balance display, and releases the loading overlay. A purchase attempt checks the price against
 * the balance and then spins through the gacha service. Rewards go to OnGachaSpinSuccessEvent
 * together with the offer that was bought. purchaseInProgress and the disabled offer buttons block
 * a second attempt while one is running. Only the failure paths reset them, through EnableInput,
 * so after a successful spin the offers stay disabled.
 */
using BridaFen.MVP.Popups.Messages;
using BridaFen.Pulse.App.AudioModule;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.App.Controllers.ErrorController;
using BridaFen.Pulse.App.CurrencyModule.Controllers;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.LocalNotifications.Controllers;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.AudioModule;
using BridaFen.Pulse.Domain.BankModule.Constants;
using BridaFen.Pulse.Domain.ErrorModule.Constants;
using BridaFen.Pulse.Domain.GachaModule.Models;
using BridaFen.Pulse.Domain.GachaModule.Services;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Presentation.Views.ShopModule;
using System;
using UnityEngine;
using Zenject;
using BridaFen.Common.Singleton;
using BridaFen.Pulse.Domain.RewardsModule;

namespace BridaFen.Pulse.App.Controllers.Gacha
{
    public class GachaDetailController : MonoBehaviour
    {
        // Services
        [Inject] private ILocalizationService _localizationService;

        [Inject] private ILoadingService _loadingService;

        [Inject] private IGachaService _gachaService;

        [Inject] private IGamerService _gamerService;

        [Inject] private IPopupRequestService _popupRequestService;

        [Inject] private IPopupService _popupService;

        [Inject] private IErrorController _errorController;

        [Inject] private LocalNotificationsController _localNotificationsController;

        // Views
        [SerializeField]
        private GachaDetailView gachaDetailView;

        [SerializeField]
        private BalanceController balanceController;

        // Local properties
        private bool purchaseInProgress;

        /// <summary>
        /// Holds the offer from the purchase attempt until the spin callback needs it. Every
        /// outcome path sets it back to null.
        /// </summary>
        private IGamerGachaOffer gamerGachaOfferInPurchase;

        /// <summary>
        /// StartLoading and StopLoading both use this type, so each stop matches the start.
        /// </summary>
        private LoadingType loadingType = LoadingType.SpinnerOverlay;

        public IGamerGacha GamerGacha { get; private set; }

        // Observers
        public Action<IGamerGachaOffer, System.Collections.Generic.List<IRewardResult>> OnGachaSpinSuccessEvent;

        public Action OnGachaExpire;

        public bool IsLoading { get; private set; }

        public double GachaTimeLeft
        {
            get
            {
                // Returns 0 until a gacha has been loaded.
                return GamerGacha != null ? GamerGacha.TimeLeft : 0;
            }
        }

        public void Setup(int gamerGachaId, bool shouldPopupConfirmation)
        {
            StartLoading();
            // The overlay is locked while the fetch runs. Both success branches unlock it and stop
            // it.
            _loadingService.LockLoading(true);

            IsLoading = true;

            // Do not recall gacha spin after popup confirmation
            gamerGachaOfferInPurchase = null;

            _gachaService.GetGamerGacha(
                gamerGachaId,
                delegate (IGamerGacha gamerGacha)
                {
                    GamerGacha = gamerGacha;

                    if (GamerGacha != null)
                    {
                        // Exceptions from setting up the view are swallowed, so the unlock and
                        // StopLoading below still run.
                        try
                        {
                            gachaDetailView.Setup(this);
                            // The balance display follows the cheapest paid offer. With none, it
                            // falls back to product EVBERA with id 1.
                            ConfigureCurrency(GamerGacha.GetCheaperPaidOffer());
                            gachaDetailView.SetPurchaseConfirmationPopupEnabled(shouldPopupConfirmation);
                        }
                        catch (Exception ignored) { }

                        _loadingService.LockLoading(false);
                        StopLoading();

                        IsLoading = false;
                    }
                    else
                    {
                        _loadingService.LockLoading(false);
                        StopLoading();

                        IsLoading = false;
                    }
                },
                errors =>
                {
                    _errorController.ProcessError(errors, null, ErrorConstants.ErrorAction.NONE);
                },
                false);
        }

        public bool CheckIsGachaFeatured()
        {
            // Needs GamerGacha to be loaded. The featured check uses the id of the primary offer.
            return _gachaService.IsGachaFeatured(GamerGacha.GetPrimaryOffer().Id);
        }

        private void ConfigureCurrency(IGamerGachaOffer gachaOffer)
        {
            if (gachaOffer == null)
            {
                balanceController.Configure(BankConstants.ProductType.EVBERA, 1);
            }
            else
            {
                balanceController.Configure(gachaOffer.ProductType, gachaOffer.ProductId);
            }
        }

        public void AttempPurchaseGachaOffer(GachaOfferPurchaseButtonView gachaOfferButton)
        {
            // Clicks that arrive while a purchase is running are ignored.
            if (!purchaseInProgress)
            {
                purchaseInProgress = true;
                gachaDetailView.SetOffersEnabled(false);
                StartLoading();

                gamerGachaOfferInPurchase = gachaOfferButton.GamerGachaOffer;

                // The price uses the product type and id from the button's offer, and the amount
                // from its GachaOffer. It is needed only when that amount is not 0.
                ItemPrice price = new ItemPrice(
                    gachaOfferButton.GamerGachaOffer.ProductType,
                    gachaOfferButton.GamerGachaOffer.ProductId,
                    gamerGachaOfferInPurchase.GachaOffer.Price
                );

                // If this gacha offer is free or we have enough resources to purchase it -> call gacha spin
                // Else, show no resources popup
                if (gamerGachaOfferInPurchase.GachaOffer.Price == 0 || _gamerService.CanAfford(price))
                {
                    OnBalanceCheckSuccessful(gamerGachaOfferInPurchase.GachaOffer);
                }
                else
                {
                    OnBalanceCheckError();
                }
            }
        }

        private void OnBalanceCheckSuccessful(IGachaOffer offer)
        {
            // The sound plays and the daily gacha notification is scheduled before the spin
            // request, so both happen even if the spin fails.
            AudioTriggerExtensions.PlaySfx(AudioTrigger.Purchase_complete);

            _localNotificationsController.ScheduleOnDemandDailyGachaLocalNotification();

            _gachaService.GachaSpin(offer, OnGachaSpinSuccess, OnGachaSpinError);
        }

        private void OnBalanceCheckError()
        {
            // Shows the no-resources popup and then re-enables the offers so the player can choose
            // another one.
            PopupRequestModel requestModel = _popupRequestService.GetSimpleOKPopup(
                "StandardPopup",
                _localizationService.GetStringForKey("loc_no_resources_title"),
                _localizationService.GetStringForKey("loc_no_resources_description"),
                null,
                null,
                true,
                true
            );

            _popupService.Push(requestModel, LoadingType.TimeBasedSpinnerOverlay, false, false, null);

            gamerGachaOfferInPurchase = null;

            EnableInput();
        }

        private void OnGachaSpinSuccess()
        {
            // The rewards are read from the service after the spin callback. Each reward is tagged
            // with the current GamerGacha before subscribers see it.
            var rewards = _gachaService.GetGachaResult();

            for (int i = 0; i < rewards.Count; i++)
            {
                rewards[i].GamerGacha = GamerGacha;
            }

            if (OnGachaSpinSuccessEvent != null)
            {
                OnGachaSpinSuccessEvent(gamerGachaOfferInPurchase, rewards);
            }

            Singleton<AudioManager>.instance.PauseMusic(1f);

            // The confirmation popup is switched off and the offer is cleared. Unlike the failure
            // paths, purchaseInProgress stays true here.
            gachaDetailView.SetPurchaseConfirmationPopupEnabled(false);
            gamerGachaOfferInPurchase = null;
            StopLoading();
        }

        private void OnGachaSpinError(IErrors error)
        {
            _errorController.ProcessError(error, null, ErrorConstants.ErrorAction.NONE);

            gamerGachaOfferInPurchase = null;

            EnableInput();
        }

        /// <summary>
        /// Shared by the no-resources path and the spin-error path. It undoes what
        /// AttempPurchaseGachaOffer set up.
        /// </summary>
        private void EnableInput()
        {
            gachaDetailView.SetOffersEnabled(true);
            purchaseInProgress = false;

            StopLoading();
        }

        public void GachaTimeOut()
        {
            // OnGachaExpire is raised only if it has subscribers.
            if (OnGachaExpire != null)
            {
                OnGachaExpire();
            }
        }

        protected void StartLoading()
        {
            _loadingService.StartLoading(loadingType);
        }

        protected void StopLoading()
        {
            _loadingService.StopLoading(loadingType, LoadingSystemType.All);
        }
    }
}
