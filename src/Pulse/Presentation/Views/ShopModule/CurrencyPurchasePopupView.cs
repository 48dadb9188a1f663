/*
 * Builds the currency purchase popup around a CurrencyPurchasePopupController. Setup stores the
 * controller and picks the title and gold balance display from its product type. ShowGoldOffers or
 * ShowEVBERAOffers then creates one button per offer through the button factory, using the prefab
 * registered for that currency. Every button press comes back to PressPurchaseButtonHandler, which
 * sends the offer to the controller's gold or EVBERA purchase method. SetButtonsEnabled toggles
 * all current buttons.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Zenject;
using DG.Tweening;
using LCD.Bank;
using BridaFen.BridaFenLocalization;
using BridaFen.MVP.Popups;
using BridaFen.MVP.Popups.Base;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.Controllers.PopupControllers;
using BridaFen.Pulse.App.Factories;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.App.UI;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.BankModule.Constants;

namespace BridaFen.Pulse.Presentation.Views.ShopModule 
{
	public class CurrencyPurchasePopupView : MonoBehaviour 
	{
		[Inject]
		private IBridaFenLocalizationService _localizationService;

		[Inject]
		private ICurrencyPurchaseButtonFactory _currencyPurchaseButtonFactory;

		[SerializeField]
		private Text currencyName;

		/// <summary>
		/// Banner sprite names are this prefix followed by the 1-based offer index.
		/// </summary>
		[SerializeField]
		private string goldBannerPrefix;

		[SerializeField]
		private string evberaBannerPrefix;

		[SerializeField]
		private GameObject goldBalanceGroup;

		[SerializeField]
		private RectTransform buttonContainer;

		[SerializeField]
		private string goldTitleLocKey;

		[SerializeField]
		private string evberaTitleLocKey;

		private CurrencyPurchasePopupController controller;
		/// <summary>
		/// Buttons made by the last Show call; null before any Show and after RemoveAllButtons.
		/// </summary>
		private List<CurrencyPurchaseButtonView> buttons;

		/// <summary>
		/// Inspector entry that maps a currency type to the button prefab used for its offers.
		/// </summary>
		[Serializable]
		public class PurchaseButtonPrefab 
		{
			[SerializeField]
			public BankConstants.CurrencyType currencyType;

			[SerializeField]
			public Transform prefab;
		}

		[SerializeField]
		private List<PurchaseButtonPrefab> buttonPrefabs = new List<PurchaseButtonPrefab>();

		public void Setup(CurrencyPurchasePopupController controller) 
		{
			this.controller = controller;
			SetupUI ();
		}

		/// <summary>
		/// Buttons are destroyed whenever the popup is disabled, so each showing creates them again
		/// through ShowGoldOffers or ShowEVBERAOffers.
		/// </summary>
		private void OnDisable()
		{
			RemoveAllButtons ();
		}

		private void SetupUI() 
		{
			// Other product types leave the title and balance group unchanged.
			if (controller.ProductType == BankConstants.ProductType.EVBERA) {
				this.currencyName.text = Localize (evberaTitleLocKey);
				goldBalanceGroup.SetActive (false);
			} else if (controller.ProductType == BankConstants.ProductType.ITEM) { 
				this.currencyName.text = Localize (goldTitleLocKey);
				goldBalanceGroup.SetActive (true);
			}
		}

		/// <summary>
		/// Needs Setup first, since it reads controller. The third offer (i = 2) gets the banner
		/// name goldBannerPrefix followed by "3".
		/// </summary>
		public void ShowGoldOffers() 
		{
			buttons = new List<CurrencyPurchaseButtonView>();

			for(int i = 0; i < controller.GoldOffers.Count; i++) {
				// If no prefab entry has GOLD, null is passed to the factory.
				Transform buttonPrefab = GetPrefabByCurrencyType(BankConstants.CurrencyType.GOLD);
				CurrencyPurchaseButtonData buttonData = CreateButtonData(BankConstants.ProductType.ITEM, controller.GoldOffers[i], goldBannerPrefix + (i + 1));
				CurrencyPurchaseButtonView buttonView = _currencyPurchaseButtonFactory.Create(buttonPrefab, this.buttonContainer, buttonData);
				buttons.Add(buttonView);
			}
		}

		public void ShowEVBERAOffers() 
		{
			buttons = new List<CurrencyPurchaseButtonView>();

			for(int i = 0; i < controller.EVBERAOffers.Count; i++) {
				Transform buttonPrefab = GetPrefabByCurrencyType(BankConstants.CurrencyType.EVBERA);
				CurrencyPurchaseButtonData buttonData = CreateButtonData(BankConstants.ProductType.EVBERA, controller.EVBERAOffers[i], evberaBannerPrefix + (i + 1));
				CurrencyPurchaseButtonView buttonView = _currencyPurchaseButtonFactory.Create(buttonPrefab, this.buttonContainer, buttonData);
				buttons.Add(buttonView);
			}
		}

		/// <summary>
		/// Does nothing when no buttons currently exist.
		/// </summary>
		public void SetButtonsEnabled(bool enabled) 
		{
			if (this.buttons != null) {
				for(int i = 0; i < this.buttons.Count; i++) {
					this.buttons[i].SetEnabled(enabled);
				}
			}
		}

		private void RemoveAllButtons() 
		{
			if (buttons != null) {
				for(int i = 0; i < buttons.Count; i++) 
				{
					// Destroys each button's GameObject; the list is then dropped, so
					// SetButtonsEnabled does nothing until the next Show.
					UnityEngine.GameObject.Destroy (buttons [i].gameObject);
				}
				buttons.Clear ();
				buttons = null;
			}
		}

		private CurrencyPurchaseButtonData CreateButtonData(BankConstants.ProductType productType, object dataSource, string bannerAsset) 
		{
			CurrencyPurchaseButtonData buttonData = 
				new CurrencyPurchaseButtonData(productType, dataSource, PressPurchaseButtonHandler);
				// Every button's press handler is this view's PressPurchaseButtonHandler, so all
				// presses route back here.
				buttonData.BannerSpriteName = bannerAsset;
			return buttonData;
		}

		/// <summary>
		/// Returns the prefab of the first entry with a matching currency type, or null if none
		/// matches.
		/// </summary>
		private Transform GetPrefabByCurrencyType(BridaFen.Pulse.Domain.BankModule.Constants.BankConstants.CurrencyType currencyType) 
		{
			for(int i = 0; i < buttonPrefabs.Count; i++) 
			{
				if (buttonPrefabs[i].currencyType == currencyType) 
				{
					return buttonPrefabs[i].prefab;
				}
			}

			return null;
		}

		/// <summary>
		/// The data source was stored together with its product type, so ITEM offers cast to
		/// IPurchase and EVBERA offers to VCBundle. Other types are ignored.
		/// </summary>
		private void PressPurchaseButtonHandler(CurrencyPurchaseButtonData buttonData)
		{
			if (buttonData.ProductType == BankConstants.ProductType.ITEM) 
			{
				controller.AttempGoldPurchase((IPurchase)buttonData.DataSource);
			} 
			else if (buttonData.ProductType == BankConstants.ProductType.EVBERA)
			{
				controller.AttempEVBERAPurchase((VCBundle)buttonData.DataSource);
			}
		}

		private string Localize(string key) 
		{
			return _localizationService.GetStringForKey (key);
		}
	}
}
