/*
 * Runs the shop popup's data fetching and purchase flows for four tabs: bundle, EVBERA, gold and
 * item. Tab controllers call the Get methods to fill their lists and the Attemp methods when a
 * cell is clicked. Requests go to the shop service, and the results come back through callbacks
 * that drive the loading spinner and push confirmation, congratulation, currency-info or error
 * popups. One purchaseInProgress flag is shared by all purchase paths, so a second click is
 * ignored until the current flow ends. Initialize must run first, since it gives the tab menu this
 * controller and stores the close callbacks the bundle flow uses.
 */
using System;
using BridaFen.MVP.Popups.Messages;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.App.Controllers.ErrorController;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.BankModule.Constants;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Domain.PurchaseModule.Services;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Domain.ShopModule.Models;
using BridaFen.Pulse.Domain.ShopModule.Services;
using BridaFen.Pulse.Presentation.Popups.Shop;
using BridaFen.Pulse.Presentation.Views.ShopModule;
using BridaFen.Pulse.StoreAchievementDataModule.Services;
using UnityEngine;
using Zenject;
using LCD.Bank;
using System.Collections.Generic;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.ErrorModule.Constants;
using BridaFen.Pulse.Domain.RewardsModule;
using BridaFen.Infrastructure.ErrorReporter.Services;

namespace BridaFen.Pulse.App.Controllers.ShopModule
{
    public class ShopController : MonoBehaviour
    {
        [Inject]
        private ILocalizationService _localizationService;

        [Inject]
        private ILoadingService _loadingService;

        [Inject]
        private IShopService _shopService;

        [Inject]
        private IPurchaseService _purchaseService;

        [Inject]
        private IPopupRequestService _popupRequestService;

        [Inject]
        private IPopupService _popupService;

        [Inject]
        private IErrorController _errorController;

        [Inject]
        private IGamerService _gamerService;

        [Inject]
        private IStoreAchievementDataService _achievementService;

        [Inject]
        private IErrorReporterService _errorReporterService;

        [Inject]
        private ICharacterService _characterService;

        [SerializeField]
        private ShopView shopView;

        [SerializeField]
        private ShopTabMenu tabs;

        public enum TabType
        {
            BUNDLE,
            EVBERA,
            GOLD,
            ITEM
        }

        /// <summary>
        /// Filled on first request and reused afterwards; nothing here clears them, so later
        /// requests for the same tab skip the service call.
        /// </summary>
        private List<IEvberaShop> evberaShopItems;
        private List<IGoldShop> goldShopItems;
        private Action closeShop;
        private Action onShopClose;
        /// <summary>
        /// Set when a purchase flow starts and cleared by that flow's completion, cancel or error
        /// callback; while it is set, each Attemp method returns without doing anything.
        /// </summary>
        private bool purchaseInProgress;
        /// <summary>
        /// Shared by StartLoading and StopLoading so the same spinner type is started and stopped.
        /// </summary>
        private LoadingType loadingType = LoadingType.SpinnerOverlay;

        /// <summary>
        /// Resets the purchase guard and gives the tab menu this controller before selecting a tab,
        /// so the selected tab can load its data through it; for example, RequestType.Gold opens
        /// the GOLD tab.
        /// </summary>
        public void Initialize(ShopPopupRequestData.RequestType requestType, Action closeShop, Action onShopClose)
        {
            this.onShopClose = onShopClose;
            this.closeShop = closeShop;
            this.purchaseInProgress = false;
            tabs.SetController(this);

            switch (requestType)
            {
                case ShopPopupRequestData.RequestType.EVBERA:
                    shopView.SelectTab(TabType.EVBERA);
                    break;
                case ShopPopupRequestData.RequestType.Bundle:
                    shopView.SelectTab(TabType.BUNDLE);
                    break;
                case ShopPopupRequestData.RequestType.Gold:
                    shopView.SelectTab(TabType.GOLD);
                    break;
                case ShopPopupRequestData.RequestType.Item:
                    shopView.SelectTab(TabType.ITEM);
                    break;
                // Request types without a matching tab select nothing and only stop the loading
                // indicator.
                default:
                    StopLoading();
                    break;
            }
        }

        /// <summary>
        /// Shows the spinner while the service fetches; on failure OnPurchaseError stops it and
        /// hands the error to the error controller, and callback is not invoked.
        /// </summary>
        public void GetShopItems(Action<List<IGamerShopItem>> callback)
        {
            StartLoading();

            _shopService.GetShopItems(
                (items) =>
                {
                    StopLoading();
                    callback(items);
                },
                OnPurchaseError);
        }

        /// <summary>
        /// Fetches the EVBERA offers once, sorts them cheapest first with invite items at the end,
        /// caches the list and passes it on; later calls return the cache immediately.
        /// </summary>
        public void GetEvberaShopItems(Action<List<IEvberaShop>> callback)
        {
            if (evberaShopItems == null)
            {
                _shopService.GetEVBERAShopItems((bundles) =>
                {
                    if (bundles.Count > 0)
                    {
                        // The first offer's Price decides the sort key: when it is negative,
                        // offers are ordered by UsdPrice, otherwise by Price. For example, Prices
                        // 300, 100 and an invite item end up as 100, 300, invite.
                        if (bundles[0].Price < 0)
                        {
                            bundles.Sort(delegate (IEvberaShop b1, IEvberaShop b2)
                            {
                                // Whenever one side is an invite item, that side is placed after
                                // the other, which pushes invite items to the end.
                                if (b1.IsInviteItem)
                                {
                                    return 1;
                                }

                                if (b2.IsInviteItem)
                                {
                                    return -1;
                                }

                                return b1.UsdPrice.CompareTo(b2.UsdPrice);
                            });
                        }
                        else
                        {
                            bundles.Sort(delegate (IEvberaShop b1, IEvberaShop b2)
                            {
                                if (b1.IsInviteItem)
                                {
                                    return 1;
                                }

                                if (b2.IsInviteItem)
                                {
                                    return -1;
                                }

                                return b1.Price.CompareTo(b2.Price);
                            });
                        }
                    }

                    evberaShopItems = bundles;
                    callback(evberaShopItems);
                });
            }
            else
            {
                callback(evberaShopItems);
            }
        }

        /// <summary>
        /// Gold items come back synchronously from the service, so the callback runs before this
        /// method returns.
        /// </summary>
        public void GetGoldShopItems(Action<List<IGoldShop>> callback)
        {
            if (goldShopItems == null)
            {
                goldShopItems = _shopService.GetGoldShopItems();
            }

            callback(goldShopItems);
        }

        /// <summary>
        /// Unlike the EVBERA and gold lists, bundle campaigns are fetched on every call and are not
        /// cached.
        /// </summary>
        public void GetBundleShopItems(Action<List<IGamerBundleCampaign>> callback)
        {
            StartLoading();
            _shopService.GetBundleCampaignItems((bundles) =>
            {
                StopLoading();
                callback(bundles);
            }, OnPurchaseError, false);
        }

        /// <summary>
        /// Starts a gold purchase with the spinner shown. On success the spinner and guard stay
        /// until the confirmation popup is dismissed; the balance-check failure callback stops
        /// loading and switches to the EVBERA tab; errors go through OnPurchaseError.
        /// </summary>
        public void AttempGoldPurchase(IPurchase purchase)
        {
            if (!purchaseInProgress)
            {
                purchaseInProgress = true;
                StartLoading();

                _shopService.PurchaseGold(purchase, OnGoldPurchaseCallbackSuccess, () =>
                {
                    StopLoading();
                    OnBalanceCheckError(purchase);
                    purchaseInProgress = false;
                }, OnPurchaseError);
            }
        }

        /// <summary>
        /// Both the success and the error callback stop the spinner and clear the guard; the error
        /// itself is not passed to the error controller here.
        /// </summary>
        public void AttempEVBERAPurchase(VCBundle bundle)
        {
            if (!purchaseInProgress)
            {
                purchaseInProgress = true;
                StartLoading();

                _shopService.PurchaseBankItem(bundle, () =>
                {
                    StopLoading();
                    purchaseInProgress = false;
                }, (LCD.LCDError error) =>
                {
                    StopLoading();
                    purchaseInProgress = false;
                });
            }
        }

        /// <summary>
        /// No spinner is shown; the detail popup takes over the flow. The guard is cleared, and
        /// onShopClose invoked, only when the popup's own callback runs, while closeShop is called
        /// once Push responds.
        /// </summary>
        public void AttempBundlePurchase(IGamerBundleCampaign bundle)
        {
            if (!purchaseInProgress)
            {
                purchaseInProgress = true;

                PopupRequestModel request = _popupRequestService.GetShopBundleDetailPopup("ShopBundleDetailPopup", bundle, () =>
                {
                    purchaseInProgress = false;
                    onShopClose?.Invoke();
                });

                _popupService.Push(request, LoadingType.None, false, false, (resp) =>
                {
                    closeShop();
                });
            }
        }

        /// <summary>
        /// Checks, in order, that the item can still be bought and that the gamer can afford it,
        /// then asks for confirmation; only accepting leads to OnAcceptShopItemPurchase.
        /// </summary>
        public void AttempItemPurchase(ShopPopupShopItemData itemData, System.Action onPurchaseDone, System.Action onPurchaseCancelled = null)
        {
            if (!purchaseInProgress)
            {
                purchaseInProgress = true;

                if (itemData.GamerShopItem.StillPurchasable)
                {
                    if (_gamerService.CanAfford(itemData.GamerShopItem.ItemPrice))
                    {
                        var request = _popupRequestService.GetShopItemPurchaseConfirmationPopup(itemData,
                        () => { OnAcceptShopItemPurchase(itemData.GamerShopItem, onPurchaseDone); },
                         () =>
                        {
                            // Cancelling the confirmation ends the flow and tells the caller.
                            purchaseInProgress = false;
                            onPurchaseCancelled?.Invoke();
                        });
                        _popupService.Push(request, LoadingType.None, false, false, null);
                    }
                    else
                    {
                        // Too little currency opens the info popup for the item's currency;
                        // closing it clears the guard.
                        ShowGetCurrencyPopup(itemData.GamerShopItem.CurrencyId,
                        () =>
                        {
                            purchaseInProgress = false;
                        }, null);
                    }
                }
                else
                {
                    // An item no longer for sale runs onPurchaseDone right away, which lets the
                    // caller refresh its list.
                    onPurchaseDone?.Invoke();
                }
            }
        }

        public void ShowCharacterDetails(long characterId)
        {
            // Details show the max-level version of the character as returned by the character
            // service.
            var gamerCharacter = _characterService.GetMaxLevelCharacter(characterId);
            var request = _popupRequestService.GetCardDetailsPopup("CardDetailsPopup", gamerCharacter, null, null, 5);
            _popupService.Push(request, LoadingType.TimeBasedSpinnerOverlay, false, false, null);
        }

        protected void StartLoading()
        {
            _loadingService.StartLoading(loadingType);
        }

        protected void StopLoading()
        {
            _loadingService.StopLoading(loadingType, LoadingSystemType.All);
        }

        /// <summary>
        /// Runs when the gold purchase's balance check fails; it moves the player to the EVBERA
        /// tab.
        /// </summary>
        private void OnBalanceCheckError(IPurchase purchase)
        {
            shopView.SelectTab(TabType.EVBERA);
        }

        private void OnGoldPurchaseCallbackSuccess()
        {
            // Both the confirm and the close callback stop the spinner and clear the guard, so the
            // spinner started by AttempGoldPurchase stays up until the player dismisses this
            // popup.
            var request = _popupRequestService.GetSimpleOKPopup("StandardPopup",
                _localizationService.GetStringForKey(BankConstants.currencyPurchaseTitleKey[BankConstants.CurrencyType.GOLD]),
                 _localizationService.GetStringForKey(BankConstants.currencyPurchaseDescKey[BankConstants.CurrencyType.GOLD]),
                  () =>
                  {
                      StopLoading();
                      purchaseInProgress = false;
                  },
                   () =>
                    {
                        StopLoading();
                        purchaseInProgress = false;
                    }, true, true);

            _popupService.Push(request, LoadingType.TimeBasedSpinnerOverlay, false, false, null);
        }

        private void OnAcceptShopItemPurchase(IGamerShopItem item, System.Action onDone)
        {
            // Affordability is checked again here because the balance may have changed while the
            // confirmation popup was open.
            if (_gamerService.CanAfford(item.ItemPrice))
            {
                StartLoading();

                // Buys exactly one unit at the listed price.
                _shopService.PurchaseShopItem(item.Id, 1, item.ItemPrice, (List<IRewardResult> results) =>
                {
                    StopLoading();

                    var request = _popupRequestService.GetShopItemPurchaseCongratsPopup(
                        () =>
                        {
                            purchaseInProgress = false;
                            // After a character purchase, card collection achievements are checked
                            // against the size of the gamer's character id list.
                            if (item.ProductType == BankConstants.ProductType.CHARACTER)
                            {
                                var gamerCharacterIdsList = _gamerService.GetGamerCharacterIdsList();
                                _achievementService.CheckCardCollectionAchievements(gamerCharacterIdsList.Count, 1);
                            }
                            // onDone runs only when the congratulation popup is closed, not when
                            // the purchase response arrives.
                            onDone();
                        }, null);

                    _popupService.Push(request, LoadingType.TimeBasedSpinnerOverlay, false, false, null);
                }, (IErrors error) =>
                {
                    // The error is reported with context and shown through the error controller,
                    // the guard is cleared, and onDone is called so the caller can reload.
                    StopLoading();
                    ReportPurchaseError(error, item);
                    OnPurchaseError(error);
                    purchaseInProgress = false;
                    onDone();
                });
            }
            else
            {
                ShowGetCurrencyPopup(item.CurrencyId,
                () =>
                {
                    purchaseInProgress = false;
                }, null);
            }
        }

        /// <summary>
        /// Shared failure handler for fetches and purchases: it stops the spinner, lets the error
        /// controller handle the error with no follow-up action, and releases the purchase guard.
        /// </summary>
        private void OnPurchaseError(IErrors error)
        {
            StopLoading();
            _errorController.ProcessError(error, null, ErrorConstants.ErrorAction.NONE);
            purchaseInProgress = false;
        }

        private void ShowGetCurrencyPopup(long currencyId, System.Action onClose, System.Action onLoadComplete)
        {
            var request = _popupRequestService.GetCurrencyInfoPopup("CurrencyInfoPopup", currencyId, onClose, onLoadComplete);
            _popupService.Push(request, LoadingType.None, false, false, null);
        }

        private void ReportPurchaseError(IErrors error, IGamerShopItem item)
        {
            // Records the error code, the item's display name, the gamer's current balance in the
            // item's currency and the currency id.
            string message = string.Format("Error '{0}' attempting to purchasing item: '{1}', having {2} [currency id: {3}].",
                error.ErrorCode,
                item.ItemShop.LocalizedDisplayName,
                _gamerService.GetCurrentGamer().GetItemQuantity(item.CurrencyId),
                item.CurrencyId);
            _errorReporterService.ReportMessage(message);
        }
    }
}
