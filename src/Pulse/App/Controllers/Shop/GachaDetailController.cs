/*
 * Drives the detail screen of one gacha. Setup fetches the gamer's gacha by id, hands this
 * controller to the view and points the balance display at the primary offer's currency. A
 * purchase attempt locks the offer buttons and shows a spinner, checks that the gamer can afford
 * the offer, then asks the service for a spin. On success it attaches the gacha to each reward
 * result and raises OnGachaSpinSuccessEvent. The purchaseInProgress flag, the offer buttons and
 * the spinner are set together on entry, and EnableInput restores all three when the attempt ends.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Zenject;
using BridaFen.Pulse.App.Common.Controllers;
using BridaFen.Pulse.App.AudioModule;
using BridaFen.Pulse.Domain.AudioModule;
using BridaFen.Pulse.Domain.BankModule.Constants;
using BridaFen.Pulse.Domain.Common.Services;
using BridaFen.Pulse.Domain.ErrorModule.Constants;
using BridaFen.Pulse.Domain.GachaModule.Models;
using BridaFen.Pulse.Domain.GachaModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.RewardsModule;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.App.Controllers;
using BridaFen.Pulse.App.Controllers.ErrorController;
using BridaFen.Pulse.App.CurrencyModule.Controllers;
using BridaFen.Pulse.App.Enums;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.Presentation.Views.ShopModule;
using BridaFen.MVP.Popups.Messages;


namespace BridaFen.Pulse.App.Controllers.Shop {
	public class GachaDetailController : MonoBehaviour {
		//------------------Injection------------------
		[Inject] private ILoadingService _loadingService;
		[Inject] private IGachaService _gachaService;
		[Inject] private IGamerService _gamerService;
		[Inject] private IPopupRequestService _popupRequestService;
		[Inject] private IPopupService _popupService;
		[Inject] private IErrorController _restartController;

		[SerializeField] private GachaDetailView gachaDetailView;
		[SerializeField] private BalanceController balanceController;

		//------------------Properties------------------
		public IGamerGacha GamerGacha { get; private set; }

		/// <summary>
		/// Makes AttempPurchaseGachaOffer ignore further taps until EnableInput clears it after a
		/// balance failure, a spin success or a spin error.
		/// </summary>
		private bool purchaseInProgress = false;

		/// <summary>
		/// True while the GetGamerGacha request is outstanding; both callbacks clear it, including
		/// when the gacha comes back null.
		/// </summary>
		public bool isLoading = false;

		public Action<List<IRewardResult>> OnGachaSpinSuccessEvent;

		public void Setup(int gamerGachaId) {
			isLoading = true;
			_gachaService.GetGamerGacha(gamerGachaId, gamerGacha => {
					GamerGacha = gamerGacha;
					// A null gacha leaves the view and balance display untouched, but GamerGacha
					// is still overwritten with null.
					if (GamerGacha != null) {
						try {
							gachaDetailView.Setup (this);
							ConfigureCurrency (GamerGacha.GetPrimaryOffer ());
						} catch (Exception) {
						}
					}
					isLoading = false;

				}, errors => {
					isLoading = false;
					_restartController.ProcessError (errors, null, ErrorConstants.ErrorAction.NONE);
				}
			);
		}

		private void ConfigureCurrency(IGamerGachaOffer gachaOffer) {
			// A free offer has no product to show, so the balance shows product type EVBERA with id 1
			// instead.
			if (gachaOffer.IsFree) {
				balanceController.Configure (BankConstants.ProductType.EVBERA, 1L);
			} else {
				balanceController.Configure (gachaOffer.ProductType, gachaOffer.ProductId);
			}
		}

		public void AttempPurchaseGachaOffer(GachaOfferPurchaseButtonView gachaOfferButton) {
			if (!purchaseInProgress) {
				purchaseInProgress = true;

				gachaDetailView.SetOffersEnabled(false);
				StartLoading();

				IGachaOffer gachaOffer = gachaOfferButton.GachaOffer.GachaOffer;

				// A price of zero skips the affordability check; otherwise the price combines the
				// button's product type and id with the gacha offer's price.
				if (gachaOffer.Price == 0 || _gamerService.CanAfford(new BridaFen.Pulse.Domain.Models.ItemPrice(gachaOfferButton.GachaOffer.ProductType, gachaOfferButton.GachaOffer.ProductId, gachaOffer.Price)))
				{
					OnBalanceCheckSuccessful(gachaOffer);
				}
				else
				{
					OnBalanceCheckError();
				}
			}
		}

		private void OnBalanceCheckSuccessful(IGachaOffer offer) {
			// The purchase sound plays as soon as the balance check passes, before the spin
			// request has any result.
			AudioTrigger.Purchase_complete.PlaySfx(null);
			_gachaService.GachaSpin(offer, OnGachaSpinSuccess, OnGachaSpinError);
		}

		private void OnBalanceCheckError() {
			PopupRequestModel success = _popupRequestService.GetSimpleOKPopup(
				"StandardPopup",
				"Not Enough Resources",
				"You don't have enough resources",
				null, null, true);
			_popupService.Push(success, LoadingType.TimeBasedSpinnerOverlay, false, false, null);
			EnableInput ();
		}

		private void OnGachaSpinSuccess() {
			// The results are fetched from the service after the spin callback rather than passed
			// in, so they must already be stored there when OnGachaSpinSuccess runs.
			List<IRewardResult> results = _gachaService.GetGachaResult ();
			for (int i = 0; i < results.Count; i++) {
				// Each result gets the current gacha before listeners see the list.
				results [i].GamerGacha = GamerGacha;
			}

			if (OnGachaSpinSuccessEvent != null) {
				OnGachaSpinSuccessEvent (results);
			}

			AudioManager.instance.PauseMusic(1);

			EnableInput ();
		}

		private void OnGachaSpinError(IErrors error) {
			_restartController.ProcessError (error, null, ErrorConstants.ErrorAction.NONE);
			EnableInput ();
		}

		/// <summary>
		/// Runs once at the end of each purchase attempt: after the not-enough-resources popup,
		/// after a successful spin and after a spin error.
		/// </summary>
		private void EnableInput() {
			gachaDetailView.SetOffersEnabled(true);
			purchaseInProgress = false;
			StopLoading();
		}

		protected void StartLoading() {
			_loadingService.StartLoading(LoadingType.SpinnerOverlay);
		}

		protected void StopLoading() {
			_loadingService.StopLoading();
		}
	}
}
