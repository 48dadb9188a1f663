/*
 * Shows a bundle campaign's details and lets the player buy it. Initialize resets the purchase
 * flags and starts a repeating timer that flips the view between price and time left. It then
 * builds one prize item per reward and registers itself as the scroller's delegate. Buy runs a
 * purchase behind a busy flag and a spinner: success pushes a congrats popup that leads to the
 * shop popup, and an error re-enables buying. The back button, that shop step, and the bundle
 * finishing while unavailable all go through GoToShopScene. Its close callback runs OnShopClose,
 * re-enables buying and closes this popup.
 */
using BridaFen.MVP.Popups;
using BridaFen.MVP.Popups.Base;
using BridaFen.MVP.Popups.Messages;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.App.Controllers.ControllerModels;
using BridaFen.Pulse.App.Controllers.ErrorController;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.BankModule.Constants;
using BridaFen.Pulse.Domain.ErrorModule.Constants;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.ShopModule.Models;
using BridaFen.Pulse.Domain.ShopModule.Services;
using BridaFen.Pulse.Presentation.Popups.Shop;
using BridaFen.Pulse.Presentation.Views.Prize;
using BridaFen.Pulse.Presentation.Views.ShopModule;
using BridaFen.Pulse.Presentation.Views.Utils;
using BridaFen.TimeModule;
using EnhancedUI.EnhancedScroller;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.PopupControllers
{
    public class ShopBundleDetailSceneController : BasePopupController<ShopBundleDetailRequestData>, IEnhancedScrollerDelegate
    {
        /// <summary>
        /// Searched by cellIdentifier, so it needs entries whose identifiers are "Card" and
        /// "General". CreateItemDataList reads the size from the prefab found, with no null check.
        /// </summary>
        [SerializeField] private List<EnhancedScrollerCellView> prefabs = new List<EnhancedScrollerCellView>();
        private List<PrizeItemData> itemDataList;

        //time limited bundle
        [SerializeField] private float timePriceInterval = 5f;
        private ITimer timer;
        /// <summary>
        /// Not reset in Initialize, so a re-initialized popup starts from whichever side it last
        /// showed.
        /// </summary>
        public bool ShowingTimeLeft { get; private set; }

        [Inject] private IShopService _shopService;
        [Inject] private IErrorController _errorController;
        [Inject] private ILoadingService _loadingService;
        [Inject] private IPopupRequestService _popupRequestService;
        [Inject] private IPopupService _popupService;
        [Inject] private ISceneRequestService _sceneRequestService;
        [Inject] private IScreenNavigationService _screenNavigationService;
        [Inject] private ILocalizationService _localizationService;
        [Inject] private ITimerFactory _timerFactory;

        [SerializeField] private ShopBundleDetailPopupModel model;
        [SerializeField] private ShopBundleDetailView shopBundleDetailView;
        [SerializeField] private EnhancedScroller myScroller;
        [SerializeField] private Button buyButton;

        private LoadingType loadingType = LoadingType.SpinnerOverlay;

        /// <summary>
        /// Set while a card details popup is open, so further card taps are ignored until that
        /// popup's callback clears it.
        /// </summary>
        private bool proccessingClickedItem;
        private bool proccessingPurchase;
        /// <summary>
        /// Write-only switch that keeps proccessingPurchase the inverse of whether the buy button
        /// can be clicked.
        /// </summary>
        private bool EnablePurchase
        {
            set
            {
                proccessingPurchase = !value;
                buyButton.interactable = value;
            }
        }

        public override void Initialize()
        {
            model.SetModel(_modelData);
            proccessingClickedItem = false;
            EnablePurchase = true;

            // The timer is started before the view first shows price or time left.
            InitTimer();
            
            shopBundleDetailView.Initialize(_modelData.parameters.GamerBundleCampaign);
            shopBundleDetailView.SwitchToShowTimeLeftOrPrice(ShowingTimeLeft);
            shopBundleDetailView.BundleFinishedEvent = OnBundleFinishedEventHandler;
            CreateItemDataList(_modelData.parameters.GamerBundleCampaign.Rewards);
            myScroller.Delegate = this;
            // The first forced refresh waits for LoadList's frame delay, after the delegate and
            // the item list are in place.
            StartCoroutine(LoadList());
        }

        public override void Close()
        {
            // Stops the countdown so Elapsed stops switching the view once the popup has closed.
            if(timer != null)
            {
                timer.Reset(false);
            }

            base.Close();
        }

        /// <summary>
        /// Reuses an existing timer on a second Initialize, so SwitchBetweenPriceAndTime is
        /// attached to Elapsed only once.
        /// </summary>
        private void InitTimer()
        {
            if (timer != null)
            {
                timer.Reset(false);
            }
            else
            {
                timer = _timerFactory.Create();
                timer.Elapsed += SwitchBetweenPriceAndTime;
            }
            timer.autoReset = true;
            timer.duration = timePriceInterval;
            timer.Reset(true);
        }

        private void SwitchBetweenPriceAndTime()
        {
            ShowingTimeLeft = !ShowingTimeLeft;
            shopBundleDetailView.SwitchToShowTimeLeftOrPrice(ShowingTimeLeft);
            // Restarts the countdown so the next swap comes after another full interval.
            timer.Reset(true);
        }

        private IEnumerator LoadList()
        {
            // Waits one frame before the scroller is refreshed.
            yield return 0;
            myScroller.ForceRefresh(false);
        }

        public void Buy()
        {
            AttempBundlePurchase(_modelData.parameters.GamerBundleCampaign);
        }

        private void AttempBundlePurchase(IGamerBundleCampaign bundle)
        {
            // Ignores further taps while a purchase is in flight.
            if (proccessingPurchase)
            {
                return;
            }
            EnablePurchase = false;
            StartLoading();
            _shopService.PurchaseBundle(bundle.EVBERABundle, OnPurchaseDone, OnPurchaseError);
        }

        /// <summary>
        /// Buying stays disabled after success and is enabled again only by the shop popup's close
        /// callback in GoToShopScene.
        /// </summary>
        private void OnPurchaseDone(IGamerBundleIAP[] bundleIAPArray)
        {
            StopLoading();
 
            PopupRequestModel congratsPopup = _popupRequestService.GetBundlePurchaseCongratsPopup(()=>{ GoToShopScene(); });
            _popupService.Push(congratsPopup, LoadingType.TimeBasedSpinnerOverlay);
        }

        private void OnPurchaseError(IErrors error)
        {
            // The error goes to the error controller before the spinner stops and the buy button
            // is enabled again.
            _errorController.ProcessError(error);
            StopLoading();
            EnablePurchase = true;
        }

        public void GoToShopScene()
        {
            // The shop popup's close callback runs OnShopClose if set, re-enables buying, then
            // closes this popup.
            var request = _popupRequestService.GetShopPopupModel(ShopPopupRequestData.RequestType.Bundle, () => {
                    _modelData.parameters.OnShopClose?.Invoke();
                    EnablePurchase = true;
                    Close();
                }, BlockerType.None);
            
            _popupService.Push(request, LoadingType.BlackScreen);
        }
       
        private void CreateItemDataList(System.Collections.Generic.List<IReward> rewards)
        {
            itemDataList = new System.Collections.Generic.List<PrizeItemData>();

            for (int i = 0; i < rewards.Count; i++)
            {
                // CHARACTER rewards get the "Card" cell and every other product type gets
                // "General". The string must match a prefab's cellIdentifier.
                string type = ((rewards[i].ProductTypeEnum == BankConstants.ProductType.CHARACTER) ? "Card" : "General");

                PrizeItemData itemData = new PrizeItemData() {
                    Data = rewards[i],
                    ItemType = type,
                    Size = GetPrefabViewByType(type).GetComponent<RectTransform>().rect.size,
                    OnCardSelected = OnCardSelected,
                    description = null
                };
                itemDataList.Add(itemData);
            }
        }

        private void OnCardSelected(ICharacterProfileStats characterProfile)
        {
            if (!proccessingClickedItem)
            {
                proccessingClickedItem = true;
                PopupRequestModel popupRequestModel = _popupRequestService.GetCardDetailsPopup("CardDetailsPopup", characterProfile, () => { proccessingClickedItem = false; });
                PopupSystemController.instance.Push(popupRequestModel);
            }
        }

        #region IEnhancedScrollerDelegate implementation
        public  int  GetNumberOfCells(EnhancedScroller scroller)
        {
            // itemDataList is built in Initialize, so the count is read from the list made there.
            return itemDataList.Count;
        }

        /// <summary>
        /// Empties the item list and reloads the scroller. It does nothing before the list exists.
        /// </summary>
        public void Clear()
        {
            if (itemDataList != null)
            {
                itemDataList.Clear();
                myScroller.ReloadData();
            }
        }

        public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
        {
            // Vertical scrollers size cells by height and horizontal ones by width, both taken
            // from the stored prefab size.
            if (scroller.scrollDirection == EnhancedScroller.ScrollDirectionEnum.Vertical)
            {
                Vector2 size = itemDataList[dataIndex].Size;
                return size.y;
            }
            else
            {
                return itemDataList[dataIndex].Size.x;
            }
        }

        public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
        {
            // Asks the scroller for a view of the prefab that matches the item's type, then fills
            // it according to its identifier.
            EnhancedScrollerCellView cellView = scroller.GetCellView(GetPrefabViewByType(itemDataList[dataIndex].ItemType));
           
            // An identifier that is neither "Card" nor "General" returns the view without setting
            // its data.
            switch(cellView.cellIdentifier)
            {
                case "Card":
                    (cellView as PrizeCardRewardItemView).SetData(itemDataList[dataIndex]);
                    break;
                case "General":
                    (cellView as PrizeGeneralRewardItemView).SetData(itemDataList[dataIndex]);
                    break;
            }
            return cellView;
        }

        private EnhancedScrollerCellView GetPrefabViewByType(string type)
        {
            for(int i = 0 ; i < prefabs.Count; i++)
            {
                if (prefabs[i].cellIdentifier.Equals(type))
                {
                    return prefabs[i];
                }
            }
            // Returns null when no prefab has the requested identifier.
            return null;
        }

        #endregion

        protected void StartLoading()
        {
            _loadingService.StartLoading(loadingType: loadingType);
        }

        protected void StopLoading()
        {
            _loadingService.StopLoading(loadingType);
        }

        public void CloseShop()
        {
            // OnShopClose is optional and runs before the popup closes.
            if (_modelData.parameters.OnShopClose != null)
            {
                _modelData.parameters.OnShopClose();
            }
            Close();
        }

        /// <summary>
        /// Called when a bundle is finished. If the bundle is no longer available, it goes to the shop scene
        /// </summary>
        private void OnBundleFinishedEventHandler()
        {
            // Leaves the popup open while the bundle is still available.
            if (!_modelData.parameters.GamerBundleCampaign.Available)
            {
                GoToShopScene();
            }
        }

        public override void HandleBackButton(out bool handled)
        {
            // The back press is marked as consumed and goes to the shop popup instead of simply
            // closing this one.
            handled = true;
            GoToShopScene();
        }
    }
}
