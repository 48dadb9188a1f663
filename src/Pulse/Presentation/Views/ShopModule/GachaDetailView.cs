/*
 * Builds the detail screen for one gacha from the GachaDetailController passed to Setup. Setup
 * stores the controller and hooks the carousel's card-change event to the skill panel. It then
 * sets the name, feeds the primary offer's preview ids to the carousel, starts the countdown,
 * creates one purchase button per offer, adds description lines and toggles the featured badge.
 * Purchase clicks and timer expiry go back to the controller, and the info button goes to the URL
 * service. The controller can change every offer button's enabled state and confirmation popup
 * through the two public setters.
 */
using BridaFen.Pulse.App;
using BridaFen.Pulse.App.Controllers.Card;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.Controllers.Gacha;
using BridaFen.Pulse.App.Controllers.Localizaton;
using BridaFen.Pulse.App.Factories;
using BridaFen.Pulse.App.Gacha.Factories;
using BridaFen.Pulse.App.Tools.Web;
using BridaFen.Pulse.Domain.GachaModule.Models;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.TutorialModule.Constants;
using BridaFen.Pulse.Presentation.Views.CardDetails;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace BridaFen.Pulse.Presentation.Views.ShopModule
{
	public class GachaDetailView : MonoBehaviour
	{
		[Inject]
		private ILocalizationService _localizationService;

		[Inject]
		private GachaOfferPurchaseButtonFactory _gachaOfferButtonFactory;

		[Inject]
		private LocalizationTextFactory _localizationTextFactory;

		[Inject]
		private IWebURLHelpService _webURLHelpService;

		[SerializeField]
		private Text gachaName;

		[SerializeField]
		private GachaDetailCardCarouselView carouselView;

		[SerializeField]
		private CardSkillDisplayView currentCardSkillView;

		[SerializeField]
		private Transform gachaPurchaseButtonsContainer;

		[SerializeField]
		private TimerController gachaTimeLeftController;

		[SerializeField]
		private VerticalLayoutGroup gachaDetailsLayout;

		/// <summary>
		/// Tint applied only to the Text1LK description line.
		/// </summary>
		[SerializeField]
		private Color firstLabelDescriptionColor;

		[SerializeField]
		private GameObject gachaFeaturedContainer;

		/// <summary>
		/// Null until Setup; every other method reads it, so Setup must run first.
		/// </summary>
		private GachaDetailController controller;

		/// <summary>
		/// Filled in offer order by CreateGachaPurchaseButtons; the two public setters act on every
		/// entry and do nothing while the list is empty.
		/// </summary>
		private List<GachaOfferPurchaseButtonView> offerButtons = new List<GachaOfferPurchaseButtonView>();

		/// <summary>
		/// The handler is subscribed before SetupUI because the carousel's Setup already raises
		/// OnChangeCardEvent for the first character, which fills the skill panel.
		/// </summary>
		public void Setup(GachaDetailController controller)
		{
			this.controller = controller;
			carouselView.OnChangeCardEvent += OnChangeCardCarousel;
			SetupUI();
		}

		public void SetOffersEnabled(bool enabled)
		{
			for (int i = 0; i < offerButtons.Count; i++)
			{
				offerButtons[i].SetEnabled(enabled);
			}
		}

		/// <summary>
		/// Each button ANDs this with its own offer's ShowConfirmationPopup flag, so passing true
		/// turns the popup on only for offers that allow it.
		/// </summary>
		public void SetPurchaseConfirmationPopupEnabled(bool enabled)
		{
			for (int i = 0; i < offerButtons.Count; i++)
			{
				offerButtons[i].ShouldShowPurchaseConfirmationPopup = enabled;
			}
		}

		private void SetupUI()
		{
			gachaName.text = LocalizeText(controller.GamerGacha.NameLK);
			// The carousel throws on a null or empty preview list, which stops the rest of
			// SetupUI.
			carouselView.Setup(controller.GamerGacha.GetPrimaryOffer().PreviewCaharacterIds);
			SetTimeLeft();
			CreateGachaPurchaseButtons();
			SetupDescriptions();
			SetupFeatured();
		}

		/// <summary>
		/// The timer is optional; it is hidden when the controller reports zero or negative time
		/// left.
		/// </summary>
		private void SetTimeLeft()
		{
			if (gachaTimeLeftController != null)
			{
				double gachaTimeLeft = controller.GachaTimeLeft;
				gachaTimeLeftController.gameObject.SetActive(gachaTimeLeft > 0.0);
				// Unsubscribing before subscribing keeps a single handler even if this runs more
				// than once.
				gachaTimeLeftController.TimerFinished -= OnGachaTimeOut;
				if (gachaTimeLeft > 0.0)
				{
					gachaTimeLeftController.TimerFinished += OnGachaTimeOut;
					gachaTimeLeftController.StartTimer(gachaTimeLeft);
				}
			}
		}

		private void OnGachaTimeOut()
		{
			controller.GachaTimeOut();
		}

		private void CreateGachaPurchaseButtons()
		{
			IGamerGachaOffer[] gamerGachaOffers = controller.GamerGacha.GamerGachaOffers;
			for (int i = 0; i < gamerGachaOffers.Length; i++)
			{
				// The factory receives the button's index and the total offer count along with the
				// parent container.
				GachaOfferPurchaseButtonView gachaOfferPurchaseButtonView = _gachaOfferButtonFactory.Create(gachaPurchaseButtonsContainer, i, gamerGachaOffers.Length);
				gachaOfferPurchaseButtonView.Setup(gamerGachaOffers[i]);
				gachaOfferPurchaseButtonView.OnClickPurchaseEvent += PressBuyGachaButton;
				Button purchaseButton = gachaOfferPurchaseButtonView.GetComponentInChildren<Button>();
				ReferenceTag referenceTag = purchaseButton.gameObject.GetOrAddComponent<ReferenceTag>();
				// Each purchase button is tagged by its offer index, so button i can be found
				// through its tutorial reference key.
				referenceTag.Tag = TutorialConstants.ReferenceKeys.GachaPurchasButton(i);
				offerButtons.Add(gachaOfferPurchaseButtonView);
			}
		}

		/// <summary>
		/// Checks up to five description keys in order and skips any that are null or empty. For
		/// example, if only Text1LK and Text3LK are set, two lines are added and only the first is
		/// tinted.
		/// </summary>
		private void SetupDescriptions()
		{
			int descriptionCount = 0;
			IGachaOfferDetail gachaOfferDetails = controller.GamerGacha.GetPrimaryOffer().GachaOffer.GachaOfferDetails;
			if (gachaOfferDetails != null)
			{
				gachaDetailsLayout.gameObject.SetActive(true);
				RectTransform detailsRect = gachaDetailsLayout.gameObject.GetComponent<RectTransform>();
				if (!string.IsNullOrEmpty(gachaOfferDetails.Text1LK))
				{
					LocalizationController localizationController = AddDescriptionText(gachaOfferDetails.Text1LK, detailsRect);
					localizationController.SetColor(firstLabelDescriptionColor);
					descriptionCount++;
				}
				if (!string.IsNullOrEmpty(gachaOfferDetails.Text2LK))
				{
					AddDescriptionText(gachaOfferDetails.Text2LK, detailsRect);
					descriptionCount++;
				}
				if (!string.IsNullOrEmpty(gachaOfferDetails.Text3LK))
				{
					AddDescriptionText(gachaOfferDetails.Text3LK, detailsRect);
					descriptionCount++;
				}
				if (!string.IsNullOrEmpty(gachaOfferDetails.Text4LK))
				{
					AddDescriptionText(gachaOfferDetails.Text4LK, detailsRect);
					descriptionCount++;
				}
				if (!string.IsNullOrEmpty(gachaOfferDetails.Text5LK))
				{
					AddDescriptionText(gachaOfferDetails.Text5LK, detailsRect);
					descriptionCount++;
				}
			}
			// This also covers missing offer details: the count stays 0 and the layout is hidden.
			gachaDetailsLayout.gameObject.SetActive(descriptionCount > 0);
		}

		/// <summary>
		/// The controller is asked even when no featured container is assigned; only the display is
		/// skipped.
		/// </summary>
		private void SetupFeatured()
		{
			bool isFeatured = controller.CheckIsGachaFeatured();
			if (gachaFeaturedContainer != null)
			{
				gachaFeaturedContainer.SetActive(isFeatured);
			}
		}

		/// <summary>
		/// SetParent keeps the world transform by default, so scale and local position are reset
		/// afterwards. This keeps the new line at unit scale inside the layout.
		/// </summary>
		private LocalizationController AddDescriptionText(string descLK, RectTransform parent)
		{
			LocalizationController localizationController = _localizationTextFactory.Create();
			RectTransform rectTransform = localizationController.transform as RectTransform;
			rectTransform.SetParent(parent);
			rectTransform.localScale = Vector3.one;
			rectTransform.localPosition = Vector3.zero;
			localizationController.LocalizeText(descLK);
			return localizationController;
		}

		private void OnChangeCardCarousel(ICharacter character)
		{
			// Called with the character that reached the carousel's middle, refreshing the panel
			// with its active and leader skills.
			currentCardSkillView.UpdateView(character.ActiveSkill, character.LeaderActiveSkill, character, 5L);
		}

		private void PressBuyGachaButton(GachaOfferPurchaseButtonView gachaOfferButton)
		{
			controller.AttempPurchaseGachaOffer(gachaOfferButton);
		}

		/// <summary>
		/// Does nothing when the gacha has no info URL.
		/// </summary>
		public void PressGachaMoreDetailButton()
		{
			if (!string.IsNullOrEmpty(controller.GamerGacha.GachaDetail.InfoUrl))
			{
				_webURLHelpService.OpenUrl(controller.GamerGacha.GachaDetail.InfoUrl.ToString());
			}
		}

		private string LocalizeText(string key)
		{
			return _localizationService.GetStringForKey(key);
		}
	}
}
