/*
 * Builds the UIPurchaseInfo values that drive the purchase popup. Every public overload goes
 * through CreateTexts, which reads the master-data purchase entry, localizes the four texts and
 * sets the quantity and close-button flags. Each overload then attaches one visual transform: a
 * hand view for the continue case, or an icon view for the other cases. The IPurchase overload
 * runs the type overload first and then overwrites the purchase-specific fields. All collaborators
 * come from field injection, so an instance must be injected before any Create call.
 */
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.PurchaseModule.Constants;
using BridaFen.Pulse.Domain.StageModule;
using BridaFen.Pulse.Presentation.Views;
using BridaFen.Pulse.Presentation.Views.Utils;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Factories
{
	/// <summary>
	/// Fills the purchase popup's texts from the purchase type's localization keys. A purchase type's
	/// master-data entry has the type's value as its id. Continuing a battle shows the captured cards
	/// as a hand; every other purchase shows the type's icon.
	/// </summary>
	public class PurchaseInfoFactory : IPurchaseInfoFactory
	{
		/// <summary>
		/// Zenject fills these four fields after construction. Until then they are null, and any
		/// Create call would fail on the first service it touches.
		/// </summary>
		[Inject]
		private IDataModelService _dataModelService;

		[Inject]
		private ILocalizationService _localizationService;

		[Inject]
		private ImageViewFactory _imageViewFactory;

		[Inject]
		private HandCardsViewFactory _handCardsViewFactory;

		public UIPurchaseInfo Create(IContinuePopUpStageEvent continuePopUpStageEvent)
		{
			// The continue popup always uses the CONTINUE type's texts, so its close button is
			// hidden.
			UIPurchaseInfo purchaseInfo = CreateTexts(PurchaseConstants.PurchaseTypes.CONTINUE);
			long[] captured = continuePopUpStageEvent.Captured;
			// When the captured array is null or empty, no hand view is built and Transform is
			// left unset.
			if (captured != null && captured.Length > 0)
			{
				HandCardsView handCardsView = _handCardsViewFactory.Create();
				// The hand view is sized by the number of captured entries. For example, three
				// captured ids give Setup(3).
				handCardsView.Setup(captured.Length);
				purchaseInfo.Transform = handCardsView.transform;
			}
			return purchaseInfo;
		}

		public UIPurchaseInfo Create(PurchaseConstants.PurchaseTypes purchaseType)
		{
			UIPurchaseInfo purchaseInfo = CreateTexts(purchaseType);
			purchaseInfo.Transform = CreateIcon(purchaseType.GetIconName());
			return purchaseInfo;
		}

		public UIPurchaseInfo Create(IPurchase purchase)
		{
			// The type overload stores the master-data entry for this purchase type. The next
			// three lines replace it and its quantity fields with the values of the given
			// purchase.
			UIPurchaseInfo purchaseInfo = Create(purchase.PurchaseType);
			purchaseInfo.Purchase = purchase;
			purchaseInfo.Quantity = purchase.Quantity;
			purchaseInfo.QuantityDescription = purchase.LocalizedName;
			return purchaseInfo;
		}

		private UIPurchaseInfo CreateTexts(PurchaseConstants.PurchaseTypes purchaseType)
		{
			// The enum's numeric value is used as the master-data id. If this lookup returns null,
			// Quantity and QuantityDescription keep their defaults.
			IPurchase purchase = _dataModelService.GetMasterDataModelEntryById<IPurchase>((long)purchaseType);
			UIPurchaseInfo purchaseInfo = new UIPurchaseInfo();
			purchaseInfo.Purchase = purchase;
			purchaseInfo.Title = Localize(purchaseType.GetTitleLocalizationKey());
			purchaseInfo.DescriptionTitle = Localize(purchaseType.GetDescriptionTitleLocalizationKey());
			purchaseInfo.Description = Localize(purchaseType.GetDescriptionLocalizationKey());
			purchaseInfo.PurchaseButtonText = Localize(purchaseType.GetButtonLabelLocalizationKey());
			// Whether the quantity is shown depends only on the type, even when an entry with a
			// quantity exists.
			purchaseInfo.ShowQuantity = purchaseType.UseQuantity();
			// Only the continue popup hides its close button, so the player can't dismiss it
			// without choosing.
			purchaseInfo.ShowCloseButton = purchaseType != PurchaseConstants.PurchaseTypes.CONTINUE;
			if (purchase != null)
			{
				purchaseInfo.Quantity = purchase.Quantity;
				purchaseInfo.QuantityDescription = purchase.LocalizedName;
			}
			return purchaseInfo;
		}

		private string Localize(string localizationKey)
		{
			// A null or empty key gives an empty string and never reaches the localization
			// service.
			return string.IsNullOrEmpty(localizationKey) ? string.Empty : _localizationService.GetStringForKey(localizationKey);
		}

		private Transform CreateIcon(string iconName)
		{
			// Types with no icon name get no image view, so the popup's Transform ends up null.
			if (string.IsNullOrEmpty(iconName))
			{
				return null;
			}
			ImageView imageView = _imageViewFactory.Create();
			// Resources.Load returns null when no sprite exists at that path, which leaves the
			// image with no sprite.
			imageView.Image.sprite = Resources.Load<Sprite>(iconName);
			return imageView.transform;
		}
	}
}
