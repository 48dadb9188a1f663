/*
 * Shows the guild war prize tiers for the win or lose outcome in a scroller, along with the time
 * left in the active event. Initialize reads the scene model's guild war and the active arena
 * event of type "GW". If either is missing or the event IsPreStarted, it shows an error and pops
 * the scene. Otherwise it loads the sorted win and lose rewards, registers itself as the scroller
 * delegate, starts the timer and opens the tab for the gamer's outcome. Configure rebuilds a flat
 * list of title rows and reward rows that the scroller callbacks read by index, then jumps to the
 * gamer's tier. When a started event's timer finishes, the war details are fetched again and the
 * list is rebuilt.
 */
using BridaFen.MVP.Popups;
using BridaFen.MVP.Popups.Messages;
using BridaFen.Pulse.App.Common.SceneModelRequests;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.Controllers.ErrorController;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.BankModule.Constants;
using BridaFen.Pulse.Domain.ErrorModule.Constants;
using BridaFen.Pulse.Domain.ErrorModule.Services;
using BridaFen.Pulse.Domain.EventModule.Services;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.GuildWarModule.Aggregates;
using BridaFen.Pulse.Domain.GuildWarModule.Constants;
using BridaFen.Pulse.Domain.GuildWarModule.Services;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Presentation.Views.Common;
using BridaFen.Pulse.Presentation.Views.GuildWar;
using BridaFen.Pulse.Presentation.Views.Prize;
using EnhancedUI.EnhancedScroller;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.SceneControllers
{
    public class GuildWarPrizesSceneController : BaseNavigationSceneController<GuildWarPrizesSceneModel>, IEnhancedScrollerDelegate
    {
        [Inject]
        IGamerService _gamerService;
        [Inject]
        ILocalizationService _localizationService;
        [Inject]
        IPopupRequestService _popupRequestService;
        [Inject]
        IGuildWarService _guildWarService;
        [Inject]
        IEventService _eventService;
        [Inject]
        IDataModelService _dataModelService;
        [Inject]
        IErrorService _errorService;
        [Inject]
        IErrorController _errorController;
        [Inject]
        ILoadingService _loadingService;

        [SerializeField]
        GuildWarPrizesView guildWarRewardsView;
        [SerializeField]
        List<EnhancedScrollerCellView> prefabs = new List<EnhancedScrollerCellView>();
        [SerializeField]
        EnhancedScroller myScroller = null;
        [SerializeField]
        TimerController endsInTimerController = null;
        [SerializeField]
        Color userTierTitleBgColor;
        [SerializeField]
        Color normalTierTitleBgColor;
        [SerializeField]
        public MultiTransitionButton loseButton;

        /// <summary>
        /// Flat list read by the scroller: for each tier, one Title entry followed by one entry per
        /// reward with that tier's RewardId. It is rebuilt on every Configure.
        /// </summary>
        List<PrizeItemData> itemDataList;
        List<IGuildWarReward> winRewards;
        List<IGuildWarReward> loseRewards;
        /// <summary>
        /// True when the shown tab matches the gamer's outcome, so the gamer's tier is highlighted
        /// only on that tab.
        /// </summary>
        bool showUserTier = true;
        bool winTab = true;
        /// <summary>
        /// Event points of the tier the gamer's points fall in, as returned by the guild war
        /// service; compared with each reward's EpRequired to find the highlighted title.
        /// </summary>
        long currentTierEp;
        /// <summary>
        /// Index in itemDataList of the highlighted title row, which JumpToGamerIndex scrolls to;
        /// it starts at 0, the first row.
        /// </summary>
        int gamerTierIndex = 0;
        /// <summary>
        /// Lets OnCardSelected open only one card details popup at a time; it is cleared by the
        /// callback passed with the popup request.
        /// </summary>
        bool proccessingClickedItem;
        string prizeDescription;
        IEvent currentGuildWarEvent;
        IGuildWar guildWar;
        long gamerId;

        /// <summary>
        /// Setting this starts the timer with the given remaining time; there is no getter.
        /// </summary>
        public double TimeLeft { set { endsInTimerController.StartTimer(value); } }

        /// <summary>
        /// Any winner value other than OPPONENT counts as a win for the gamer's guild.
        /// </summary>
        bool IsUserWinner { get { return guildWar.GetWinner != GuildWarConstants.GuildIndex.OPPONENT; } }

        protected override void Awake()
        {
            base.Awake();
            endsInTimerController.Hide();
        }

        public override void Initialize()
        {
            base.Initialize();
            proccessingClickedItem = false;
            prizeDescription = _localizationService.GetStringForKey("loc_guild_war_tier_prize");
            guildWar = _modelData.GuildWar;
            gamerId = _gamerService.GetCurrentGamer().Id;
            currentGuildWarEvent = _eventService.GetActiveArenaEventByType("GW");

            // Missing war data, no active event, or an event that IsPreStarted all end in the
            // expired error path, and the scroller is never set up.
            if (guildWar == null || currentGuildWarEvent == null || currentGuildWarEvent.IsPreStarted)
            {
                GuildWarExpired();
                return;
            }

            winRewards = _guildWarService.GetSortedRewards(currentGuildWarEvent.GuildWarContents.WinWarRewardStructureId);
            loseRewards = _guildWarService.GetSortedRewards(currentGuildWarEvent.GuildWarContents.LoseWarRewardStructureId);
            myScroller.Delegate = this;
            SetTimer();

            // A gamer whose guild lost gets the lose tab through the lose button's click handlers;
            // a winner is configured for the win tab directly.
            if (!IsUserWinner)
                loseButton.onClick.Invoke();
            else
                Configure(true);
        }

        private void SetTimer()
        {
            TimeLeft = currentGuildWarEvent.ActiveRemainingTime;
            endsInTimerController.Show();

            // Only a started event subscribes FinishEvent to the timer's end.
            if (currentGuildWarEvent.IsStarted)
                endsInTimerController.TimerFinished += FinishEvent;
        }

        void FinishEvent()
        {
            StartCoroutine(FinishEventCoroutine());
        }

        IEnumerator FinishEventCoroutine()
        {
            _loadingService.StartLoading(LoadingType.SpinnerOverlay);

            // Random waiting time until server ends the GuildWar 
            yield return new WaitForSeconds(UnityEngine.Random.Range(1f, 2f));

            // Get GuildWar when the event is finished!
            bool ready = false;
            _guildWarService.GetGuildWarDetail(currentGuildWarEvent.Id,
                (IGuildWar guildWar) =>
                {
                    // A null war from the service is treated like an error, and the expired path
                    // pops the scene. Otherwise the fresh war replaces the field and the current
                    // tab is rebuilt.
                    if (guildWar == null)
                        GuildWarExpired();
                    else
                    {
                        this.guildWar = guildWar;
                        Configure(winTab);
                    }

                    // Both callbacks set ready, so the spinner started above is stopped once a
                    // reply arrives.
                    ready = true;
                },
                (IErrors error) =>
                {
                    GuildWarExpired();
                    ready = true;
                }
            );

            while (!ready)
                yield return null;

            _loadingService.StopLoading(LoadingType.SpinnerOverlay);
        }

        public void Configure(bool winTab)
        {
            this.winTab = winTab;
            // Example: a gamer whose guild lost (IsUserWinner false) viewing the lose tab (winTab
            // false) gets true; on the win tab the same gamer gets false.
            showUserTier = IsUserWinner == winTab ? true : false;

            int winIndex = 0;

            List<IGuildWarReward> guildWarRewards = !winTab ? loseRewards : winRewards;
            long currentEp = guildWar.GamerGuildWarGuild.GetMemberEventPoints(gamerId);

            // Both tier values come from the chosen tab's rewards and from the gamer's own member
            // event points in their guild.
            currentTierEp = _guildWarService.GetCurrentTierEp(guildWarRewards, currentEp);
            long epForNextTier = _guildWarService.GetEpForNextTier(guildWarRewards, currentEp);

            guildWarRewardsView.Initialize(winIndex, currentEp, epForNextTier, IsUserWinner, currentGuildWarEvent.IsEnded);
            CreateItemDataList(guildWarRewards);
            // The refresh runs after the list is rebuilt, so the scroller reads the new count and
            // sizes.
            myScroller.ForceRefresh();

            JumpToGamerIndex();
        }

        private void JumpToGamerIndex()
        {
            myScroller.JumpToDataIndex(gamerTierIndex);
        }

        void CreateItemDataList(List<IGuildWarReward> guildWarRewards)
        {
            itemDataList = new List<PrizeItemData>();

            for (int i = 0; i < guildWarRewards.Count; i++)
            {
                IGuildWarReward guildWarReward = guildWarRewards[i];

                PrizeItemData titleItemData = new PrizeItemData();
                titleItemData.ItemType = "Title";

                // Example: with showUserTier true and currentTierEp 500, only the tier whose
                // EpRequired is 500 gets the user colour and the extra localized suffix, and it
                // becomes the jump target.
                bool isCurrentTier = showUserTier && currentTierEp == guildWarReward.EpRequired;
                TitleItemView.TitleItemViewData titleItemViewData = new TitleItemView.TitleItemViewData
                {
                    bgColor = isCurrentTier ? userTierTitleBgColor : normalTierTitleBgColor,
                    text = _localizationService.GetStringForKey("loc_guild_war_ep_title", guildWarReward.EpRequired)
                };

                if (isCurrentTier)
                {
                    titleItemViewData.text += _localizationService.GetStringForKey("loc_guild_war_you");
                    // Taken before the title is added, so this is the title row's own index.
                    gamerTierIndex = itemDataList.Count;
                }

                titleItemData.Data = titleItemViewData;
                // Row size comes from the matching prefab's RectTransform and is returned later by
                // GetCellViewSize.
                titleItemData.Size = GetPrefabViewByType(titleItemData.ItemType).GetComponent<RectTransform>().rect.size;
                itemDataList.Add(titleItemData);

                // Every master data reward with this tier's RewardId becomes a row, so a tier can
                // have zero or many reward rows.
                List<IReward> currentReward = _dataModelService.GetListMasterDataModelWithPredicate<IReward>((IReward r) => r.RewardId == guildWarReward.RewardId);

                for (int j = 0; j < currentReward.Count; j++)
                {
                    // Character rewards use the Card prefab with no description; all other product
                    // types use General with the shared prize description.
                    string type = currentReward[j].ProductTypeEnum == BankConstants.ProductType.CHARACTER ? "Card" : "General";
                    string description = currentReward[j].ProductTypeEnum == BankConstants.ProductType.CHARACTER ? string.Empty : prizeDescription;

                    PrizeItemData prizeItemData = new PrizeItemData
                    {
                        Data = currentReward[j],
                        ItemType = type,
                        Size = GetPrefabViewByType(type).GetComponent<RectTransform>().rect.size,
                        OnCardSelected = OnCardSelected,
                        description = description,
                    };

                    itemDataList.Add(prizeItemData);
                }
            }
        }

        #region SCROLLER

        void OnCardSelected(ICharacterProfileStats characterProfile)
        {
            // Clicks while a popup is pending are ignored.
            if (!proccessingClickedItem)
            {
                proccessingClickedItem = true;

                PopupRequestModel popupRequest = _popupRequestService.GetCardDetailsPopup("CardDetailsPopup", characterProfile, 
                    () => { proccessingClickedItem = false; });
                PopupSystemController.instance.Push(popupRequest);
            }
        }

        void GuildWarExpired()
        {
            IErrors error = _errorService.GetErrorByCode(1050002);

            _errorController.ProcessError(error,
                () =>
                {
                    // The callback may run after this object is destroyed, so the scene is popped
                    // only while the object still exists.
                    if (this != null && gameObject != null)
                        _screenNavigationService.PopScene(LoadingType.BlackScreen);
                },
                ErrorConstants.ErrorAction.NONE
            );
        }

        #region IEnhancedScrollerDelegate

        /// <summary>
        /// This returns the number of cells that are in the data
        /// </summary>
        /// <param name="scroller"></param>
        /// <returns></returns>
        public int GetNumberOfCells(EnhancedScroller scroller)
        {
            // in this example, we just pass the number of our data elements
            return itemDataList.Count;
        }

        public void Clear()
        {
            // Before the first Configure the list is null and nothing is reloaded.
            if (itemDataList != null)
            {
                itemDataList.Clear();
                myScroller.ReloadData();
            }
        }

        /// <summary>
        /// This returns the height of the cell that is at the index of the dataIndex.
        /// </summary>
        /// <param name="scroller"></param>
        /// <param name="dataIndex"></param>
        /// <returns></returns>
        public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
        {
            // Based on the dataIndex.
            if (scroller.scrollDirection == EnhancedScroller.ScrollDirectionEnum.Vertical)
            {
                return itemDataList[dataIndex].Size.y;
            }

            return itemDataList[dataIndex].Size.x;
        }

        /// <summary>
        /// This returns the actual cell view at different indexes. It's best to
        /// check on the cell's active state to determine if you need to refresh
        /// the cell with new data. We know that in this example, once a cell is
        /// instantiated it will never be inactive, so we can take a shortcut.
        /// </summary>
        /// <param name="scroller"></param>
        /// <param name="dataIndex"></param>
        /// <param name="cellIndex"></param>
        /// <returns></returns>
        public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
        {
            // First, we'll get a cell from the prefab that matches the item type.
            EnhancedScrollerCellView view = scroller.GetCellView(GetPrefabViewByType(itemDataList[dataIndex].ItemType));

            // In this example, we just pass the data to our cell's view which will update its UI
            switch (view.cellIdentifier)
            {
                // These identifiers match the ItemType strings set in CreateItemDataList, since
                // the view is taken from the prefab chosen by that type.
                case "Card":
                    (view as PrizeCardRewardItemView).SetData(itemDataList[dataIndex]);
                    break;
                case "General":
                    (view as PrizeGeneralRewardItemView).SetData(itemDataList[dataIndex]);
                    break;
                case "Title":
                    (view as TitleItemView).SetData(itemDataList[dataIndex]);
                    break;
            }

            return view;
        }

        #endregion

        /// <summary>
        /// Linear search by cellIdentifier; returns null when no prefab matches.
        /// </summary>
        EnhancedScrollerCellView GetPrefabViewByType(string type)
        {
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
