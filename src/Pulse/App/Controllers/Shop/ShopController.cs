/*
 * Loads the list of gachas open to the gamer and passes on banner clicks to
 * OnSelectGachaBannerEvent. InitializeShop is a coroutine that a caller can yield on; it finishes
 * after the request succeeds or fails. On failure the error goes to the error controller and
 * AvailableGacha keeps its previous value, which is null if no earlier request succeeded.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Zenject;
using BridaFen.Pulse.Domain.GachaModule.Models;
using BridaFen.Pulse.Domain.GachaModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.MVP.Popups.Messages;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.App.Controllers.ErrorController;
using BridaFen.Pulse.App.Enums;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.ErrorModule.Constants;

namespace BridaFen.Pulse.App.Controllers.Shop {
	public class ShopController : MonoBehaviour {
		//------------------Injection------------------
		[Inject] private IGachaService _gachaService;
		[Inject] private IPopupRequestService _popupRequestService;
		[Inject] private IErrorController _restartController;

		//------------------Properties------------------
		public IGamerGacha[] AvailableGacha { get; private set; }

		private bool availableGachasLoaded = false;

		public Action<IGamerGacha> OnSelectGachaBannerEvent;

		/// <summary>
		/// The coroutine yields every frame until the list arrives. If the request fails, OnError
		/// sets the flag, so the coroutine stops waiting.
		/// </summary>
		public IEnumerator InitializeShop() {
			// Reset first so that a repeated call waits for its own request instead of ending at
			// once because an earlier one had loaded.
			availableGachasLoaded = false;
			_gachaService.GetAvailableGachas (availableGacha => {
					SetAvailableGacha(availableGacha);
					availableGachasLoaded = true;
				}, OnError);

			// Yielding 0 resumes the coroutine on the next frame, so the flag is checked once per
			// frame.
			while (!availableGachasLoaded) {
				yield return 0;
			}
		}

		public void HandleGachaBannerClickedEvent(IGamerGacha gamerGacha) {
			// Clicks are dropped when nobody subscribes to the event.
			if (OnSelectGachaBannerEvent != null) {
				OnSelectGachaBannerEvent (gamerGacha);
			}
		}

		private void OnError(IErrors error)
		{
			_restartController.ProcessError(error, null, ErrorConstants.ErrorAction.NONE);
			// Setting the flag on error as well lets InitializeShop finish even though no list
			// arrived.
			availableGachasLoaded = true;
		}

		private void SetAvailableGacha(GamerGacha[] availableGacha) {
			this.AvailableGacha = availableGacha;
		}
	}
}
