/*
 * Runs the inventory screen: it picks the open tab, switches between browsing and selling, and
 * routes sales and slot purchases to the services for each item kind. Setup runs once, on
 * injection or on enable, and loads the gamer, the sale limit and every tab; later calls only
 * return to the default tab. A sale hides the footer and turns on the sell view, lets the open tab
 * collect item ids, then sends them to the service for that tab's item type. Success and error
 * both lead to OnDoneSelling, which leaves selling mode, re-enables the sell button and stops the
 * loading overlay.
 */
using System;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.Controllers.ErrorController;
using BridaFen.Pulse.App.Factories;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.App.UIControllers;
using BridaFen.Pulse.Domain.CardBackModule.Services;
using BridaFen.Pulse.Domain.EssenceModule.Service;
using BridaFen.Pulse.Domain.ErrorModule.Constants;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.PurchaseModule.Constants;
using BridaFen.Pulse.Domain.RuneModule.Services;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Presentation.Views.CollectionModule;
using BridaFen.Pulse.Presentation.Views.Utils;
using BridaFen.Pulse.App.Common.AssetsConfig;
using UnityEngine;
using Zenject;
using System.Linq;
using BridaFen.MVP.Popups.Messages;
using BridaFen.Pulse.Domain.GamerModule;

namespace BridaFen.Pulse.App.Controllers.Collection
{
	public class InventoryController : RadioMenu<InventoryTabController>
	{
		#region Injected Properties

		[Inject] private IFooterController _footerController;
		[Inject] private IGamerService _gamerService;
		[Inject] private ICharacterService _characterService;
		[Inject] private ICardBackService _cardBackService;
		[Inject] private IRuneService _runeService;
		[Inject] private IEssenceService _essenceService;
		[Inject] private IPopupRequestService _popupRequestService;
		[Inject] private IPopupService _popupService;
		[Inject] private IPurchaseInfoFactory _purchaseInfoFactory;
		[Inject] private IErrorController _errorController;
		[Inject] private IDataModelService _dataModelService;
		[Inject] private ILoadingService _loadingService;

		#endregion

		#region Public Enums
		/// <summary>
		/// LISTING is normal browsing; SELLING means item clicks toggle selection for sale instead
		/// of opening details.
		/// </summary>
		public enum InventoryState
		{
			LISTING,
			SELLING
		}

		/// <summary>
		/// Each tab reports one of these values, and Sell uses it to pick the service that receives
		/// the selected ids.
		/// </summary>
		public enum InventoryType
		{
			CHARACTERS,
			CARDBACKS,
			RUNES,
			ESSENCES
		}

		[SerializeField] InventoryView inventoryViewHandler;
		[SerializeField] AssetsResolucionConfiguration assetsResolutionConfiguration;
		[SerializeField] MultiTransitionButton defaultTabButton;

		[SerializeField]
		private InventoryTabController defaultTab;

		/// <summary>
		/// Makes Initialize do the full setup only once; Reset clears it so the next Initialize
		/// reloads the gamer, the sale limit and the tabs.
		/// </summary>
		bool initialized;

		#endregion

		#region Public Properties

		public InventoryState CurrentInventoryState { get; private set; }
		public IGamer Gamer { get; private set; }
		public int MaxItemsToSell { get; private set; }
		public bool SceneReady { get; set; }

		public AssetsResolucionConfiguration AssetsConfiguration
		{
			get { return assetsResolutionConfiguration; }
		}

		/// <summary>
		/// The same loading type must be passed to both StartLoading and StopLoading so that the
		/// overlay started by Sell is the one closed.
		/// </summary>
		private LoadingType loadingType = LoadingType.TimeBasedSpinnerOverlay;

		#endregion

		#region Public Methods
		[PostInject]
		private void PostInjection()
		{
			if (_gamerService == null)
			{
				return;
			}
			Initialize();
		}

		private void OnEnable()
		{
			if (_gamerService == null)
			{
				return;
			}
			Initialize();
		}

		private void OnDisable()
		{
			CancelSellingMode();
		}

		public void Reset()
		{
			initialized = false;
		}

		public void Refresh()
		{
			CurrentSubmenu.SoftRefresh();
		}

		private void Initialize()
		{
			// Once set up, opening the screen again returns to the default tab: clicking its
			// button switches tabs through the radio menu, and if it is already open it is simply
			// reinitialized.
			if (initialized)
			{
				if (CurrentSubmenu != defaultTab)
				{
					defaultTabButton.onClick.Invoke();
				}
				else
				{
					CurrentSubmenu.Initialize();
				}

				return;

			}

			initialized = true;

			Gamer = _gamerService.GetCurrentGamer();
			CurrentInventoryState = InventoryState.LISTING;
			inventoryViewHandler.HandleDisableSellMode();
			// The sale limit comes from master data under this key; when no entry exists the
			// fallback is 30.
			IKeyValue rule = _dataModelService.GetMasterDataModelEntryWithPredicate<IKeyValue>(keyValue => keyValue.Key.Equals("inventory_max_item_sell"));

			if (rule != null)
			{
				MaxItemsToSell = Convert.ToInt32(rule.Value);
			}
			else
			{
				MaxItemsToSell = 30;
			}

			// Every tab receives this controller before any of them is initialized, because tabs
			// read Gamer and CurrentInventoryState from it.
			for (int i = 0; i < submenuList.Length; ++i)
			{
				submenuList[i].Setup(this);
			}

			if(CurrentSubmenu != defaultTab)
			{
				defaultTabButton.onClick.Invoke();
			}
			else 
			{
				CurrentSubmenu.Initialize();
			}
		        
		}

		public override InventoryTabController CurrentSubmenu
		{
			get
			{
				return base.CurrentSubmenu;
			}
			protected set
			{
				// Switching tabs first leaves selling mode on the outgoing tab, because selections
				// belong to that tab; choosing the same tab again only does the cancel and does
				// not reinitialize it.
				if (base.CurrentSubmenu != null)
				{
					CancelSellingMode();
				}

				if (base.CurrentSubmenu != value)
				{
					base.CurrentSubmenu = value;

					if (base.CurrentSubmenu != null)
					{
						base.CurrentSubmenu.Initialize();
					}
				}

			}
		}

		public void Clear()
		{
			InventoryTabController[] allSubMenus = GetAllSubMenus();
			foreach (InventoryTabController subMenu in allSubMenus)
			{
				subMenu.CleanData();
			}
		}

		public void StartSellingMode()
		{
			// A second request while already selling is ignored, so the footer and sell view are
			// not toggled twice.
			if (CurrentInventoryState == InventoryState.SELLING)
			{
				return;
			}

			CurrentInventoryState = InventoryState.SELLING;

			_footerController.Display = false;
			inventoryViewHandler.HandleEnableSellMode();

			// The tab calls back once it has entered sell mode, and the sell panel is then filled
			// from the tab's current selection.
			CurrentSubmenu.HandleStartSellMode(() =>
			{
				UpdateSellPanel();
			});
		}

		public void Sell()
		{
			// The overlay and the disabled sell button prevent a second sale until OnDoneSelling
			// reverses both.
			_loadingService.StartLoading(loadingType);
			inventoryViewHandler.SetSellButonEnabled(false);

			switch (CurrentSubmenu.InventoryType)
			{
				case InventoryType.CHARACTERS:
					SellCharacters(CurrentSubmenu.GetItemIdsToSell());
					break;
				case InventoryType.CARDBACKS:
					SellCardBacks(CurrentSubmenu.GetItemIdsToSell());
					break;
				case InventoryType.RUNES:
					SellRunes(CurrentSubmenu.GetItemIdsToSell());
					break;
				case InventoryType.ESSENCES:
					SellEssences(CurrentSubmenu.GetItemIdsToSell());
					break;
			}
		}

		void OnDoneSelling()
		{
			FinishSellingMode();
			inventoryViewHandler.SetSellButonEnabled(true);
			_loadingService.StopLoading(loadingType, LoadingSystemType.All);
		}

		void ProcessSellError(IErrors error)
		{
			// OnDoneSelling is passed as the error controller's callback, so a failed sale goes
			// through the same cleanup as a successful one.
			_errorController.ProcessError(error, OnDoneSelling, ErrorConstants.ErrorAction.NONE);
		}

		/// <summary>
		/// Both this and FinishSellingMode return to LISTING and show the footer again once the
		/// tab's callback runs; they differ only in which tab handler runs, either cancel or
		/// finish.
		/// </summary>
		public void CancelSellingMode()
		{
			if (CurrentInventoryState == InventoryState.SELLING)
			{
				CurrentInventoryState = InventoryState.LISTING;
				inventoryViewHandler.HandleDisableSellMode();
				CurrentSubmenu.HandleCancelSellingMode(() =>
				{
					_footerController.Display = true;
				});
			}
		}

		private void FinishSellingMode()
		{
			if (CurrentInventoryState == InventoryState.SELLING)
			{
				CurrentInventoryState = InventoryState.LISTING;
				inventoryViewHandler.HandleDisableSellMode();
				CurrentSubmenu.HandleFinishSellMode(() =>
				{
					_footerController.Display = true;
				});
			}
		}

		public void UpdateSellPanel()
		{
			inventoryViewHandler.UpdateSellPanel(CurrentSubmenu, null);
		}
		#endregion

		#region Private Properties

		void SellCharacters(long[] characterIds)
		{
			// With no ids selected, no request is sent.
			if (characterIds.Length == 0)
			{
				return;
			}

			_characterService.DismissCharacters<CharacterDismissResponse>(characterIds, (response) =>
			{
				OnDoneSelling();
			}, ProcessSellError);
		}

		void SellCardBacks(long[] cardBackIds)
		{
			if (cardBackIds.Length == 0)
			{
				return;
			}

			_cardBackService.SellCardBacks<CardBackSellResponse>(cardBackIds, (response) =>
			{
				OnDoneSelling();
			}, ProcessSellError);

		}

		void OnDone()
		{
		}

		void SellRunes(long[] runeIds)
		{
			if (runeIds.Length == 0)
			{
				return;
			}

			_runeService.SellRunes<RuneSellResponse>(runeIds, (response) =>
			{
				OnDoneSelling();
			}, ProcessSellError);
		}

		void SellEssences(long[] essenceIds)
		{
			if (essenceIds.Length == 0)
			{
				return;
			}

			_essenceService.SellEssences<EssenceSellResponse>(essenceIds, (response) =>
			{
				OnDoneSelling();
			}, ProcessSellError);
		}

		public void PurchaseCharacterSlot(Action onDone)
		{
			var info = _purchaseInfoFactory.Create(PurchaseConstants.PurchaseTypes.CHAR_SLOTS);
			Purchase(info, onDone);
		}

		public void PurchaseCardBackSlot(Action onDone)
		{
			var info = _purchaseInfoFactory.Create(PurchaseConstants.PurchaseTypes.CARDBACK_SLOTS);
			Purchase(info, onDone);
		}

		public void PurchaseRuneSlot(Action onDone)
		{
			var info = _purchaseInfoFactory.Create(PurchaseConstants.PurchaseTypes.GEAR_SLOTS);
			Purchase(info, onDone);
		}

		public void PurchaseSoulSlot(Action onDone)
		{
			var info = _purchaseInfoFactory.Create(PurchaseConstants.PurchaseTypes.SOUL_SLOTS);
			Purchase(info, onDone);
		}

		/// <summary>
		/// The onDone callback is optional; it is wrapped with a null check and handed to the
		/// purchase popup. Cancel and close have empty handlers.
		/// </summary>
		void Purchase(UIPurchaseInfo purchaseInfo, Action onDone)
		{
			var popupModel = _popupRequestService.GetPurchasePopup("PurchasePopup", purchaseInfo,
				() =>
				{
					if (onDone != null)
					{
						onDone();
					}
				},
				OnPurchasePopupCancelled,
				OnPurchasePopupClosed);
			_popupService.Push(popupModel);
		}

		void OnPurchasePopupCancelled()
		{
		}

		void OnPurchasePopupClosed()
		{
		}

		public void HandleClickOnEnableSellMode()
		{
			StartSellingMode();
		}

		public void HandleClickOnCancelSell()
		{
			CancelSellingMode();
		}

		public void HandleClickOnSell()
		{
			Sell();
		}

		void ShowErrorPopup(IErrors error)
		{
			// Unlike ProcessSellError, no completion callback is passed here.
			_errorController.ProcessError(error, null, ErrorConstants.ErrorAction.NONE);
		}

		void ShowError(string message)
		{
		}
		#endregion
	}
}
