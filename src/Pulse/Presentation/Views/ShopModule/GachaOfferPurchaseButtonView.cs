/*
 * Drives one purchase button for a gacha offer. Setup stores the offer, links the price sub-button
 * back to this view, and lays out the price or free label, the sale badge, spin count, bonus icon,
 * background art and info text. If the offer cannot be spun, it then disables the button and tints
 * its graphics. The offer's background asset type selects the sprite and decides whether the
 * header, info line, rarity rows and footer appear. Clicks go through ClickPrurchaseEventHandler,
 * which reads buttonEnabled to either play an error sound or raise OnClickPurchaseEvent.
 */
using BridaFen.Pulse.App.AudioModule;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.Controllers.Gacha;
using BridaFen.Pulse.Domain.AudioModule;
using BridaFen.Pulse.Domain.BankModule.Constants;
using BridaFen.Pulse.Domain.GachaModule.Constants;
using BridaFen.Pulse.Domain.GachaModule.Models;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Presentation.Views.GamerViewModule;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace BridaFen.Pulse.Presentation.Views.ShopModule
{
	public class GachaOfferPurchaseButtonView : MonoBehaviour
	{
		[Inject]
		private ILocalizationService _localizationService;

		[SerializeField]
		private GachaOfferPurchaseConditionalButton priceButtonController;

		[SerializeField]
		private ItemPriceLabelController oldPriceLabelController;

		[SerializeField]
		private Transform freeLabel;

		[SerializeField]
		private Text spinCount;

		[SerializeField]
		private GameObject saleComponent;

		[SerializeField]
		private GameObject bonusItem;

		[SerializeField]
		private ProductTypeDynamicSpriteController bonusItemIcon;

		[Header("Info Group")]
		[SerializeField]
		private SpriteProxy buttonGraphics;

		[SerializeField]
		private Text header;

		[SerializeField]
		private Text infoLine;

		[SerializeField]
		private Text quantity1;

		[SerializeField]
		private RarityView rarityView1;

		[SerializeField]
		private Text andLine;

		[SerializeField]
		private Text quantity2;

		[SerializeField]
		private RarityView rarityView2;

		[SerializeField]
		private Text footer;

		[Header("Button State Colors")]
		[SerializeField]
		private Color gachaSpinnableColor;

		[SerializeField]
		private Color gachaUnspinnableColor;

		/// <summary>
		/// Tinted with the spinnable or unspinnable color in SetupUI; the loops read Length, so the
		/// array must be assigned.
		/// </summary>
		[SerializeField]
		private Image[] disabledStatusGraphics;

		/// <summary>
		/// Mirrors button.enabled. SetEnabled only writes the component when this flag differs, so
		/// the two must stay in step, and SetupUI sets both to true before any check.
		/// </summary>
		private bool buttonEnabled;

		/// <summary>
		/// Read in Awake from this GameObject. SetupUI checks it for null, but SetEnabled writes to
		/// it directly, so changing state needs a Button here.
		/// </summary>
		private Button button;

		private bool shouldShowPurchaseConfirmationPopup;

		public Action<GachaOfferPurchaseButtonView> OnClickPurchaseEvent;

		public IGamerGachaOffer GamerGachaOffer
		{
			get;
			private set;
		}

		/// <summary>
		/// The setter reads GamerGachaOffer, so Setup must have run. Passing true for an offer
		/// whose ShowConfirmationPopup is false stores false.
		/// </summary>
		public bool ShouldShowPurchaseConfirmationPopup
		{
			get
			{
				return shouldShowPurchaseConfirmationPopup;
			}
			set
			{
				shouldShowPurchaseConfirmationPopup = value && GamerGachaOffer.GachaOffer.ShowConfirmationPopup;
			}
		}

		public void Awake()
		{
			button = base.gameObject.GetComponent<Button>();
		}

		/// <summary>
		/// The offer is assigned first because SetupUI and every helper read GamerGachaOffer.
		/// </summary>
		public void Setup(IGamerGachaOffer gachaOffer)
		{
			GamerGachaOffer = gachaOffer;
			priceButtonController.SetGachaOfferPurchaseButtonController(this);
			SetupUI();
		}

		private void SetupUI()
		{
			// The button is reset to enabled so that only the spinnable check below decides the
			// final state.
			buttonEnabled = true;
			if (button != null)
			{
				button.enabled = true;
			}
			SetButtonGraphics();
			if (priceButtonController != null)
			{
				// A free offer hides the price display and shows the free label, but the item
				// price is still passed to the price button.
				if (GamerGachaOffer.IsFree)
				{
					priceButtonController.ShowPrice(false);
					priceButtonController.SetItemPrice(GamerGachaOffer.ItemPrice);
					freeLabel.gameObject.SetActive(true);
				}
				else
				{
					freeLabel.gameObject.SetActive(false);
					priceButtonController.ShowPrice(true);
					priceButtonController.SetItemPrice(GamerGachaOffer.ItemPrice);
				}
			}
			if (oldPriceLabelController != null)
			{
				// The sale badge appears only when OldPrice is positive.
				ShowSale(GamerGachaOffer.OldPrice > 0);
			}
			if (spinCount != null)
			{
				// For example, a SpinCount of 10 shows "x10".
				spinCount.text = $"x{GamerGachaOffer.SpinCount}";
			}
			SetBonusIcon();
			if (!GamerGachaOffer.IsSpinnable)
			{
				// When disabled, a click plays the error sound instead of raising the purchase
				// event.
				SetEnabled(false);
				for (int i = 0; i < disabledStatusGraphics.Length; i++)
				{
					disabledStatusGraphics[i].color = gachaUnspinnableColor;
				}
			}
			else
			{
				for (int i = 0; i < disabledStatusGraphics.Length; i++)
				{
					disabledStatusGraphics[i].color = gachaSpinnableColor;
				}
			}
		}

		/// <summary>
		/// With no buttonGraphics assigned, this skips the info texts as well. DEFAULT uses a fixed
		/// asset. CARD, AFFINITY and CLASS each pass their own first argument with an asset named
		/// from BgParam, and keep the current sprite when BgParam is empty. CUSTOM does the same
		/// but hides all info texts and rarity rows. Other enum values change nothing.
		/// </summary>
		private void SetButtonGraphics()
		{
			if (!(buttonGraphics == null))
			{
				switch (GamerGachaOffer.GachaOffer.GachaOfferDetails.BgAssetTypeEnum)
				{
				case GachaConstants.GachaOfferBgAssetType.DEFAULT:
					buttonGraphics.gameObject.SetActive(true);
					buttonGraphics.ChangeAsset("purchasebuttons~custom", "default_ab");
					ShowInfoGroup();
					break;
				case GachaConstants.GachaOfferBgAssetType.CARD:
					buttonGraphics.gameObject.SetActive(true);
					if (!string.IsNullOrEmpty(GamerGachaOffer.GachaOffer.GachaOfferDetails.BgParam))
					{
						buttonGraphics.ChangeAsset("purchasebuttons~cards", AssetPath.GetGachaOfferButtonAssetName(GamerGachaOffer.GachaOffer.GachaOfferDetails.BgParam));
					}
					ShowInfoGroup();
					break;
				case GachaConstants.GachaOfferBgAssetType.AFFINITY:
					buttonGraphics.gameObject.SetActive(true);
					if (!string.IsNullOrEmpty(GamerGachaOffer.GachaOffer.GachaOfferDetails.BgParam))
					{
						buttonGraphics.ChangeAsset("purchasebuttons~affinity", AssetPath.GetGachaOfferButtonAssetName(GamerGachaOffer.GachaOffer.GachaOfferDetails.BgParam));
					}
					ShowInfoGroup();
					break;
				case GachaConstants.GachaOfferBgAssetType.CLASS:
					buttonGraphics.gameObject.SetActive(true);
					if (!string.IsNullOrEmpty(GamerGachaOffer.GachaOffer.GachaOfferDetails.BgParam))
					{
						buttonGraphics.ChangeAsset("purchasebuttons~class", AssetPath.GetGachaOfferButtonAssetName(GamerGachaOffer.GachaOffer.GachaOfferDetails.BgParam));
					}
					ShowInfoGroup();
					break;
				case GachaConstants.GachaOfferBgAssetType.CUSTOM:
					HideHeaderAndBody();
					buttonGraphics.gameObject.SetActive(true);
					if (!string.IsNullOrEmpty(GamerGachaOffer.GachaOffer.GachaOfferDetails.BgParam))
					{
						buttonGraphics.ChangeAsset("purchasebuttons~custom", AssetPath.GetGachaOfferButtonAssetName(GamerGachaOffer.GachaOffer.GachaOfferDetails.BgParam));
					}
					break;
				}
			}
		}

		/// <summary>
		/// The header, info line and footer are each shown only when their localization key is
		/// non-empty.
		/// </summary>
		private void ShowInfoGroup()
		{
			if (header != null)
			{
				if (string.IsNullOrEmpty(GamerGachaOffer.GachaOffer.GachaOfferDetails.OfferButtonHeaderLK))
				{
					header.gameObject.SetActive(false);
				}
				else
				{
					header.gameObject.SetActive(true);
					header.text = LocalizeText(GamerGachaOffer.GachaOffer.GachaOfferDetails.OfferButtonHeaderLK);
				}
			}
			if (infoLine != null)
			{
				if (string.IsNullOrEmpty(GamerGachaOffer.GachaOffer.GachaOfferDetails.InfoLineLK))
				{
					infoLine.gameObject.SetActive(false);
				}
				else
				{
					infoLine.gameObject.SetActive(true);
					infoLine.text = LocalizeText(GamerGachaOffer.GachaOffer.GachaOfferDetails.InfoLineLK);
				}
			}
			if (footer != null)
			{
				if (string.IsNullOrEmpty(GamerGachaOffer.GachaOffer.GachaOfferDetails.OfferButtonFooterLK))
				{
					footer.gameObject.SetActive(false);
				}
				else
				{
					footer.gameObject.SetActive(true);
					footer.text = LocalizeText(GamerGachaOffer.GachaOffer.GachaOfferDetails.OfferButtonFooterLK);
				}
			}
			SetRarityInfo(GamerGachaOffer.GachaOffer.GachaOfferDetails.FirstRarity, rarityView1, GamerGachaOffer.GachaOffer.GachaOfferDetails.FirstRarityPrefix, quantity1);
			SetRarityInfo(GamerGachaOffer.GachaOffer.GachaOfferDetails.SecondRarity, rarityView2, GamerGachaOffer.GachaOffer.GachaOfferDetails.SecondRarityPrefix, quantity2);
			if (andLine != null)
			{
				// The joining line appears only when a second rarity exists.
				andLine.gameObject.SetActive(GamerGachaOffer.GachaOffer.GachaOfferDetails.SecondRarity > 0);
			}
		}

		/// <summary>
		/// The rarity views are hidden through their parent objects, the same objects SetRarityInfo
		/// toggles.
		/// </summary>
		private void HideHeaderAndBody()
		{
			if (header != null)
			{
				header.gameObject.SetActive(false);
			}
			if (footer != null)
			{
				footer.gameObject.SetActive(false);
			}
			if (infoLine != null)
			{
				infoLine.gameObject.SetActive(false);
			}
			if (quantity1 != null)
			{
				quantity1.gameObject.SetActive(false);
			}
			if (quantity2 != null)
			{
				quantity2.gameObject.SetActive(false);
			}
			if (rarityView1 != null)
			{
				rarityView1.transform.parent.gameObject.SetActive(false);
			}
			if (rarityView2 != null)
			{
				rarityView2.transform.parent.gameObject.SetActive(false);
			}
			if (andLine != null)
			{
				andLine.gameObject.SetActive(false);
			}
		}

		/// <summary>
		/// The quantity argument is the rarity's prefix text. A rarity of 0 or less hides both the
		/// view's parent and the quantity label.
		/// </summary>
		private void SetRarityInfo(int rarity, RarityView rarityView, string quantity, Text rarityQuantity)
		{
			if (rarity > 0)
			{
				if (rarityView != null)
				{
					rarityView.transform.parent.gameObject.SetActive(true);
					rarityView.UpdateView(rarity);
				}
				if (rarityQuantity != null)
				{
					rarityQuantity.gameObject.SetActive(true);
					// A null prefix is shown as an empty string.
					rarityQuantity.text = ((!string.IsNullOrEmpty(quantity)) ? quantity : string.Empty);
				}
			}
			else
			{
				if (rarityView != null)
				{
					rarityView.transform.parent.gameObject.SetActive(false);
				}
				if (rarityQuantity != null)
				{
					rarityQuantity.gameObject.SetActive(false);
				}
			}
		}

		/// <summary>
		/// The old price is built from the offer's product type and id with OldPrice as the amount.
		/// The sale component is toggled in both cases.
		/// </summary>
		private void ShowSale(bool show)
		{
			if (show)
			{
				oldPriceLabelController.SetItemPrice(new ItemPrice(GamerGachaOffer.ProductType, GamerGachaOffer.ProductId, GamerGachaOffer.OldPrice));
			}
			saleComponent.SetActive(show);
		}

		/// <summary>
		/// Counts extras flagged ShowIcon. Exactly one shows that extra's own product sprite. Zero
		/// or two or more show the MULTIPLE type with the first extra's product id. For example,
		/// three extras with none flagged leave showMultiple true. An empty Extras hides the bonus
		/// item.
		/// </summary>
		public void SetBonusIcon()
		{
			List<GachaExtra> extras = GamerGachaOffer.Extras.ToList();
			if (extras != null && extras.Count > 0)
			{
				GachaExtra shownExtra = null;
				bool showMultiple = true;
				for (int i = 0; i < extras.Count; i++)
				{
					if (extras[i].ShowIcon)
					{
						if (shownExtra == null)
						{
							shownExtra = extras[i];
							showMultiple = false;
						}
						else
						{
							showMultiple = true;
							break;
						}
					}
				}
				bonusItem.SetActive(true);
				if (showMultiple)
				{
					BankConstants.ProductType productType = BankConstants.ProductType.MULTIPLE;
					bonusItemIcon.SetProductSprite(productType, extras[0].ProductId);
				}
				else
				{
					// The extra's numeric product type is cast directly to the bank enum.
					BankConstants.ProductType productType = (BankConstants.ProductType)shownExtra.ProductType;
					bonusItemIcon.SetProductSprite(productType, shownExtra.ProductId);
				}
			}
			else
			{
				bonusItem.SetActive(false);
			}
		}

		/// <summary>
		/// Does nothing when the requested state already matches.
		/// </summary>
		public void SetEnabled(bool enabled)
		{
			if (buttonEnabled != enabled)
			{
				buttonEnabled = enabled;
				button.enabled = enabled;
			}
		}

		private string LocalizeText(string key)
		{
			return _localizationService.GetStringForKey(key);
		}

		/// <summary>
		/// A disabled button still receives the click so it can play the error sound.
		/// </summary>
		public void ClickPrurchaseEventHandler()
		{
			if (!buttonEnabled)
			{
				AudioTrigger error = AudioTrigger.Error;
				error.PlaySfx();
			}
			else if (OnClickPurchaseEvent != null)
			{
				OnClickPurchaseEvent(this);
			}
		}
	}
}
