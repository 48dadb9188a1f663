/*
 * Drives one purchase button in the currency shop from a CurrencyPurchaseButtonData. Setup stores
 * the data and fills the title, banner, count and price according to the product type. ITEM
 * expects an IPurchase and EVBERA a VCBundle; any other type leaves the UI as it was. A press goes
 * through AttempPurchase, which turns the button off and passes the data to the handler held in
 * the data object.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using BridaFen.UI.Presentation;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.Domain.BankModule.Constants;

namespace BridaFen.Pulse.Presentation.Views.ShopModule
{
	/// <summary>
	/// Pairs a product type with its source object, the banner sprite name and the press handler.
	/// The source's runtime type must match ProductType, because the view casts it based on that
	/// type.
	/// </summary>
	public class CurrencyPurchaseButtonData
	{
		public CurrencyPurchaseButtonData(BridaFen.Pulse.Domain.BankModule.Constants.BankConstants.ProductType productType, object dataSource, Action<CurrencyPurchaseButtonData> pressEventHandler) 
		{
			ProductType = productType;
			DataSource = dataSource;
			OnButtonPressedEvent = pressEventHandler;
		}

		public BankConstants.ProductType ProductType { get; private set; }
		public object DataSource { get; private set; }
		/// <summary>
		/// The only member settable after construction; SetupUI reads it, so it must be set before
		/// Setup.
		/// </summary>
		public string BannerSpriteName { get; set; }
		public Action<CurrencyPurchaseButtonData> OnButtonPressedEvent { get; private set; }
	}

	public class CurrencyPurchaseButtonView : MonoBehaviour 
	{
		[SerializeField]
		private Text title;

		[SerializeField]
		private SpriteSelector bannerSpriteSelector;

		[SerializeField]
		private ItemPriceLabelController itemCountLabelController;

		[SerializeField]
		private ItemPriceLabelController itemPriceLabelController;

		[SerializeField]
		private Text evberaPricelLabel;

		[SerializeField]
		private Button button;

		public CurrencyPurchaseButtonData Data { get; private set; }

		public void Setup(CurrencyPurchaseButtonData buttonData) 
		{
			Data = buttonData;
			SetupUI ();
		}

		private void SetupUI()
		{
			if (Data.ProductType == BankConstants.ProductType.ITEM) {
				// For ITEM, the count shows the purchase quantity and the price goes through the
				// price label, while the plain-text price is hidden.
				BridaFen.Pulse.Domain.Models.IPurchase purchase = (BridaFen.Pulse.Domain.Models.IPurchase)Data.DataSource;
				title.text = purchase.LocalizedName;
				this.bannerSpriteSelector.sprite = GetSprite(Data.BannerSpriteName);
				itemCountLabelController.SetItemPrice(purchase.Quantity, Data.ProductType, purchase.ProductId);
				evberaPricelLabel.gameObject.SetActive(false);
				itemPriceLabelController.gameObject.SetActive(true);
				itemPriceLabelController.SetItemPrice(purchase.ItemPrice);
			} else if (Data.ProductType == BankConstants.ProductType.EVBERA) {
				// For EVBERA the data source must be a VCBundle. The count is the bundle value with
				// product id 1, and the price is shown as plain text instead of through the item
				// price label.
				LCD.Bank.VCBundle vcBundle = (LCD.Bank.VCBundle)Data.DataSource;
				title.text = vcBundle.detail;
				this.bannerSpriteSelector.sprite = GetSprite(Data.BannerSpriteName);
				itemCountLabelController.SetItemPrice(vcBundle.value, Data.ProductType, 1);
				evberaPricelLabel.gameObject.SetActive(true);
				itemPriceLabelController.gameObject.SetActive(false);
				evberaPricelLabel.text = vcBundle.displayPrice.ToString();
			}
		}

		/// <summary>
		/// Scans the banner collection for spriteName. When no key matches, the last sprite visited
		/// is returned, and an empty collection gives null.
		/// </summary>
		private Sprite GetSprite(string spriteName) 
		{
			Sprite sprite = null;
			var spritesDictionary = this.bannerSpriteSelector.spriteCollection.Sprites;
			foreach (var s in spritesDictionary) {
				sprite = s.Value;
				if (s.Key.Equals (spriteName)) {
					break;
				}
			}
			return sprite;
		}

		public void SetEnabled(bool enabled) 
		{
			this.button.interactable = enabled;
		}

		/// <summary>
		/// Acts only while the button is interactable and a handler exists. The button is turned
		/// off before the handler runs, so further presses are ignored until SetEnabled(true).
		/// </summary>
		public void AttempPurchase() 
		{
			if (this.button.interactable && this.Data.OnButtonPressedEvent != null) {
				this.button.interactable = false;
				this.Data.OnButtonPressedEvent(this.Data);
			}
		}
	}
}
