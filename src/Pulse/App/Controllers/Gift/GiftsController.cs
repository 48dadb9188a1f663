/*
 * Lists the gamer's gifts in an EnhancedScroller and claims them one at a time or all at once.
 * LoadContent shows a loading overlay and fetches the gift list. OnGiftsResponse turns that list
 * into row data, and the controller acts as the scroller's delegate to supply counts, sizes and
 * cell views. A claim sets claimingGift so further presses are ignored, queues the claimed results
 * and hands them to PlayClaimedGiftsAnimation, which shows one card popup at a time and calls
 * itself again from each popup's close callback. claimingGift is cleared once that queue is empty
 * or when a claim request fails.
 */
using UnityEngine;
using Zenject;
using EnhancedUI.EnhancedScroller;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.App.Controllers.ErrorController;
using BridaFen.Pulse.App.UI;
using BridaFen.Pulse.Domain.BankModule.Constants;
using BridaFen.Pulse.Domain.BankModule.Services;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.GiftsModule.Interfaces;
using BridaFen.Pulse.Domain.GiftsModule.Services;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.StoreAchievementDataModule.Services;
using BridaFen.MVP.Popups.Messages;
using BridaFen.Pulse.Presentation.Popups;
using BridaFen.Pulse.Presentation.Popups.MessagePopup;
using BridaFen.Pulse.Presentation.Views.GiftModuleView;
using System.Collections.Generic;
using System;

namespace BridaFen.Pulse.App.Controllers.Gift
{
    public class GiftsController : MonoBehaviour, IEnhancedScrollerDelegate
    {
        [Inject] private ILoadingService _loadingService;
        [Inject] private IGiftsService _giftsService;
        [Inject] private ILocalizationService _localizationService;
        [Inject] private IBankService _bankService;
        [Inject] private IPopupService _popupService;
        [Inject] private IPopupRequestService _popupRequestService;
        [Inject] private ICharacterService _characterService;
        [Inject] private IGamerService _gamerService;
		[Inject] private IStoreAchievementDataService _achievementService;
        [Inject] private IErrorController _errorController;
        [Inject] private INotificationBadgeService _notificationBadgeService;

        [SerializeField] private GiftView giftView;
        [SerializeField] private List<EnhancedScrollerCellView> prefabs = new List<EnhancedScrollerCellView>();

        private IGamerGift[] gifts;
        private List<GiftBannerItemData> itemDataList;
        [SerializeField] private EnhancedScroller myScroller;
        /// <summary>
        /// Stays true until a claim-all reply arrives; while it is true, each gift list reply
        /// assigns this controller as the scroller delegate.
        /// </summary>
        private bool firstLoad = true;
        /// <summary>
        /// Set while a claim request or its popups are in progress; OnGiftPress and OnClaimAllPress
        /// do nothing while it is set.
        /// </summary>
        private bool claimingGift;
        private LoadingType loadingType = LoadingType.SpinnerOverlay;
        private Queue<IGamerGiftClaimed> claimedGiftsQueue;
        /// <summary>
        /// A copy of the gamer's collection ids, grown as newly revealed cards arrive, so the
        /// collection size passed to achievement checks stays current.
        /// </summary>
        private List<long> gamerCharacters;

        private void Start()
        {
            gameObject.Inject();

            LoadContent();

            // The queue and the id list are created after LoadContent is called; only the claim
            // handlers read them.
            claimedGiftsQueue = new Queue<IGamerGiftClaimed>();

            gamerCharacters = new List<long>(_gamerService.GetGamerCollection().Records);
        }

        private void LoadContent()
        {
            GoToLoadingPhase();

            _giftsService.GetAll<GiftListResponse>(OnGiftsResponse, null);
        }

        private void OnGiftsResponse(GiftListResponse response)
        {
            // Recycled cell views are dropped before the row data is rebuilt.
            myScroller.ClearRecycled();
            gifts = response.Gifts;
            if (gifts.Length == 0)
            {
                // An empty list makes GetNumberOfCells return zero while the content is hidden.
                itemDataList = new List<GiftBannerItemData>(0);
                giftView.ShowContent(false);
            }
            else
            {
                giftView.ShowContent(true);
                itemDataList = new List<GiftBannerItemData>(gifts.Length);

                // Rows are added in reverse, so gifts A, B, C appear as C, B, A; every row takes
                // its size from the rect of the prefab whose identifier is Gift.
                for (var i = gifts.Length - 1; i >= 0; i--)
                {
                    itemDataList.Add(new GiftBannerItemData {ItemType = "Gift", GamerGift = gifts[i], Size = GetPrefabViewByType("Gift").GetComponent<RectTransform>().rect.size});
                }
            }

            if (firstLoad)
            {
                myScroller.Delegate = this;
            }

            myScroller.ForceRefresh(false);
            ExitLoadingPhase();
        }

        #region IEnhancedScrollerDelegate
        /// <summary>
        /// itemDataList is first built in OnGiftsResponse, the only place the delegate is assigned,
        /// so the list exists before the scroller asks for it.
        /// </summary>
        public int GetNumberOfCells(EnhancedScroller scroller)
        {
            return itemDataList.Count;
        }
        
        /// <summary>
        /// Leaves the list allocated but empty and reloads the scroller; nothing happens before the
        /// first gift list has arrived.
        /// </summary>
        public void Clear()
        {
            if (itemDataList != null)
            {
                itemDataList.Clear();
                myScroller.ReloadData();
            }
        }
        
        /// <summary>
        /// Uses the height of the stored size for vertical scrollers and its width otherwise.
        /// </summary>
        public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
        {
            // handle horizontal or vertical scroller
            if (scroller.scrollDirection == EnhancedScroller.ScrollDirectionEnum.Vertical) {
                var size = itemDataList[dataIndex].Size;
                return size.y;
            } else {
                return itemDataList[dataIndex].Size.x;
            }
        }
        
        /// <summary>
        /// Cells are recycled by the prefab that matches the row's item type and are cast to
        /// GiftBannerView. The click handler is assigned, not added, so a reused cell keeps a
        /// single handler.
        /// </summary>
        public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
        {
            // get a cell as usual. This is an
            // available function on EnhancedScroller that returns a cell view.
            EnhancedScrollerCellView cellView = scroller.GetCellView(GetPrefabViewByType(itemDataList[dataIndex].ItemType));

            var giftView = (GiftBannerView) cellView;
            giftView.SetData(itemDataList[dataIndex]); 
            giftView.onItemClickedEvent = OnGiftPress;
            
            return cellView;
        }

        private void OnGiftPress(GiftBannerView itemView)
        {
            if (!claimingGift)
            {
                claimingGift = true;

                GoToLoadingPhase();

                // GoToLoadingPhase above is paired with ExitLoadingPhase in whichever handler the
                // reply reaches.
                _giftsService.Claim<GiftClaimResponse>(itemView.ItemData.GamerGift.Id, OnClaimGiftResponse, OnClaimGiftError);
            }
        }

        /// <summary>
        /// An empty result shows the expired popup. Otherwise results are queued in order until one
        /// has zero quantity, which shows the inventory-full popup and stops the queuing; for
        /// quantities 1, 0, 1 only the first result is queued. The balance sync and the list reload
        /// happen only when something came back; in the empty case the reload comes from the
        /// popup's close callback.
        /// </summary>
        private void OnClaimGiftResponse(GiftClaimResponse response)
        {
            IGamerGiftClaimed[] claimedGifts = response.ClaimedGifts;
            int giftCount = claimedGifts.Length;
            if (giftCount <= 0)
            {
                string title = _localizationService.GetStringForKey("loc_claim_item_expired_title");
                string message = _localizationService.GetStringForKey("loc_claim_individual_item_expired");
                ShowPopup(title, message);
            }
            else
            {
                for (int resultsNum = 0; resultsNum < giftCount; resultsNum++)
                {
                    if (claimedGifts[resultsNum].Quantity == 0)
                    {
                        string title = _localizationService.GetStringForKey("loc_claim_inventory_full_title");
                        string message = _localizationService.GetStringForKey("loc_claim_individual_inventory_full");
                        ShowPopup(title, message);
                        break;
                    }

                    claimedGiftsQueue.Enqueue (claimedGifts [resultsNum]);
                }

                _bankService.SyncEVBERABalance();

                LoadContent();
            }

			// Runs even when nothing was queued, since the empty-queue branch is what clears
			// claimingGift.
			PlayClaimedGiftsAnimation();

			// refresh notification badge since we claimed a gift
			_notificationBadgeService.RefreshAllActiveBadges(NotificationBadgeType.NewGiftsCount);

            ExitLoadingPhase();
        }

        /// <summary>
        /// Each call dequeues one result. A character opens a reveal popup when its Fusion is 0 and
        /// a fusion popup otherwise, and that popup's close callback calls this method again; other
        /// product types are skipped at once. With a queue of a character followed by another item,
        /// the popup shows; on close the item is skipped, the queue is empty, claimingGift is
        /// cleared and onAnimationFinished runs.
        /// </summary>
        private void PlayClaimedGiftsAnimation(Action onAnimationFinished = null) {

            if (claimedGiftsQueue.Count > 0) {

                IGamerGiftClaimed giftClaimed = claimedGiftsQueue.Dequeue ();
                
                if (giftClaimed.ProductTypeEnum == BankConstants.ProductType.CHARACTER)
                {
                    //Character
                    ICharacterProfileStats character = _characterService.GetCharacterProfileStatsById(giftClaimed.ProductId, false, false);
                    var postPopup = character.Fusion == 0 ? 
                        _popupRequestService.GetCardRevealPopup("CardRevealCutInPopup", character.Id, true, () => PlayClaimedGiftsAnimation(onAnimationFinished))
                        : _popupRequestService.GetCardFusionPopup("CardFusionCutInPopup", character.Id, character.Fusion, () => PlayClaimedGiftsAnimation(onAnimationFinished));

                    // Only a newly revealed card grows the local collection before the achievement
                    // check counts it.
                    if (character.Fusion == 0) {
                        gamerCharacters.Add(character.Id);
                        _achievementService.CheckCardCollectionAchievements(gamerCharacters.Count, 1);
                    }

                    _popupService.Push(postPopup, LoadingType.TimeBasedSpinnerOverlay);


                } else {
                    PlayClaimedGiftsAnimation(onAnimationFinished);
                }
                    
            } else {

                claimingGift = false;

                if (onAnimationFinished != null) onAnimationFinished();
            }
        }

        private void ShowingRewardPopupsFinished() {
            claimingGift = false;
            claimedGiftsQueue.Clear ();
        }

        public void OnClaimAllPress()
        {
            if (!claimingGift)
            {
                claimingGift = true;

                GoToLoadingPhase();

                _giftsService.ClaimAll<GiftClaimResponse>(OnClaimAllGiftsResponse, OnClaimGiftError);
            }
        }

        /// <summary>
        /// Unlike the single claim, the balance sync happens whether or not anything came back. The
        /// reload is passed to PlayClaimedGiftsAnimation, so the list refreshes after the last card
        /// popup closes, or at once if nothing was queued.
        /// </summary>
        private void OnClaimAllGiftsResponse(GiftClaimResponse response)
        {
            IGamerGiftClaimed[] claimedGifts = response.ClaimedGifts;
            int giftCount = claimedGifts.Length;
            if (giftCount <= 0)
            {
                string title = _localizationService.GetStringForKey("loc_claim_item_expired_title");
                string message = _localizationService.GetStringForKey("loc_claim_all_item_expired");
                ShowPopup(title, message);
            }
            else
            {
                for (int resultsNum = 0; resultsNum < giftCount; resultsNum++)
                {
                    if (claimedGifts [resultsNum].Quantity == 0)
                    {
                        string title = _localizationService.GetStringForKey("loc_claim_inventory_full_title");
                        string message = _localizationService.GetStringForKey("loc_claim_all_inventory_full");
                        ShowPopup(title, message);
                        break;
                    }

                    claimedGiftsQueue.Enqueue (claimedGifts [resultsNum]);
                }
            }

            _bankService.SyncEVBERABalance();

            firstLoad = false;

            PlayClaimedGiftsAnimation(LoadContent);
            
            ExitLoadingPhase();
        }

        /// <summary>
        /// A failed claim clears the guard and the overlay without showing a popup or touching the
        /// queue.
        /// </summary>
        private void OnClaimGiftError(IErrors error)
        {
            claimingGift = false;
            ExitLoadingPhase();
        }

        /// <summary>
        /// Closing the message popup calls LoadContent, so the gift list is fetched again.
        /// </summary>
        public void ShowPopup(string title, string message)
        {
            // The incoming message is used as given, since callers have already localized it.
            var postPopup = new MessagePopupRequestData(MessageType.Information) { Title = title, Message = message };

            _popupService.Push(new PopupRequestModel<MessagePopupRequestData>("StandardPopup", postPopup, LoadContent, BlockerType.CloseOnClick), LoadingType.TimeBasedSpinnerOverlay);
        }

        #endregion

        #region Loading
        /// <summary>
        /// Both loading methods use the same loadingType, so the start and stop calls pair up.
        /// </summary>
        private void GoToLoadingPhase()
        {
            _loadingService.StartLoading(loadingType);
        }

        private void ExitLoadingPhase()
        {
            _loadingService.StopLoading(loadingType);
        }
        #endregion

        #region Helpers
        //because of not polymorph prefab
        private EnhancedScrollerCellView GetPrefabViewByType(string type)
        {
            // Returns the first prefab whose cellIdentifier equals the type, or null when none
            // does.
            for (int i = 0; i < prefabs.Count; i++)
            {
                if (prefabs[i].cellIdentifier.Equals(type))
                {
                    return prefabs[i];
                }
            }

            return null;
        }

        #endregion
    }
}
