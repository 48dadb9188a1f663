/*
 * Shows the PvP prize list for the current season in a recycling scroller. Initialize reads the
 * gamer's season and tier, starts the countdown to the season end, and flattens the sorted tiers
 * into one item list. In that list each tier contributes a title row followed by one row per
 * reward. The scroller then pulls counts, sizes and cell views from the list through the delegate
 * methods, and each row's prefab is chosen by its item type string. Selecting a card reward opens
 * a details popup, and a flag lets only one such popup be open from here at a time.
 */
using System.Collections.Generic;
using BridaFen.Common.Singleton;
using BridaFen.MVP.Popups;
using BridaFen.MVP.Popups.Messages;
using BridaFen.Pulse.App.Common;
using BridaFen.Pulse.App.Common.SceneModelRequests;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.Domain.BankModule.Constants;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.PvpModule.Services;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Presentation.Views.Prize;
using BridaFen.Pulse.Presentation.Views.Pvp;
using BridaFen.Supernova.Client;
using EnhancedUI;
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.SceneControllers
{
    using ItemDataList = List<PrizeItemData>;

    public class PvpPrizesSceneController : BaseNavigationSceneController<PvpPrizesSceneModel>, IEnhancedScrollerDelegate
    {
        #region inspector
        [Inject]
        private IGamerService _gamerService;
        [Inject]
        private ILocalizationService _localizationService;
        [Inject]
        private IPopupRequestService _popupRequestService;
        [Inject]
        private ICharacterService _characterService;
        [Inject]
        private IPvpService _pvpService;
        #endregion

        #region attributes
        private const string LOCALIZATION_STRING_PVPPRIZES = "loc_pvp_tier_prize";
        private const string LOCALIZATION_STRING_YOU = "loc_pvp_you";
        /// <summary>
        /// These item type strings must equal the cellIdentifier of the prefabs, since both
        /// GetPrefabViewByType and the switch in GetCellView match on them.
        /// </summary>
        private const string TITLE_ITEM_TYPE = "Title";
        private const string CARD_REWARD_ITEM_TYPE = "Card";
        private const string GENERAL_REWARD_ITEM_TYPE = "General";

        [SerializeField]
        private PvpPrizesView pvpPrizesView;

        [SerializeField]
        private EnhancedScroller myScroller;
        /// <summary>
        /// Row templates. Each one is found by its cellIdentifier and also supplies the size used
        /// for its rows.
        /// </summary>
        [SerializeField]
        private List<EnhancedScrollerCellView> prefabs = new List<EnhancedScrollerCellView>();

        [SerializeField]
        private TimerController EndsInTimerController;

        [SerializeField]
        private Color userTierTitleBgColor;
        [SerializeField]
        private Color normalTierTitleBgColor;

        private IGamer gamer;

        private ItemDataList itemDataList;

        /// <summary>
        /// Data index of the gamer's own tier title, used to scroll to it once the list is built.
        /// </summary>
        private int gamerTierIndex;

        /// <summary>
        /// Set while a card details popup opened from this scene is showing; that popup's callback
        /// clears it.
        /// </summary>
        private bool proccessingClickedItem;

        private string pvpPrizeDescription;
        #endregion

        #region public
        /// <summary>
        /// Write-only: setting a value starts the countdown with it.
        /// </summary>
        public int TimeLeft
        {
            set
            {
                EndsInTimerController.StartTimer(value);
            }
        }
        #endregion

        #region defaults functions
        protected override void Awake()
        {
            base.Awake();
            // Kept hidden until Initialize has a season end time to count down to.
            EndsInTimerController.Hide();
        }

        public override void Initialize()
        {
            base.Initialize();
            pvpPrizeDescription = _localizationService.GetStringForKey(LOCALIZATION_STRING_PVPPRIZES);

            gamer = _gamerService.GetCurrentGamer();
            IGamerPvpSeason pvpSeason = gamer.CurrentPvp;
            // Expects CurrentPvp to be set, since it is dereferenced without a check.
            IPvpTiers gamerTier = _pvpService.GetTierForPoints(pvpSeason.Point);
            IPvpSeason season = pvpSeason.SeasonModel;

            proccessingClickedItem = false;

            // The remaining time is the season's EndAt minus the current server Unix time; for
            // example, EndAt 1000 and a current time of 400 give 600. The result is cast to int.
            long timeLeft = ServerTime.CurrentServerUnixTime;
            TimeLeft = (int)(season.EndAt - timeLeft);
            EndsInTimerController.Show();



            pvpPrizesView.Initialize(pvpSeason.RemaningBattles);
            CreateItemDataList(_pvpService.GetSortedPvpTiers(), gamerTier.Id, season);

            // The delegate is set before the refresh so the scroller can query counts and sizes
            // from this controller, and the jump comes once the rows exist.
            myScroller.Delegate = this;
            UIExtensions.ForceRefresh(myScroller, false);
            JumpToGamerIndex();
        }
        #endregion

        

        private void JumpToGamerIndex()
        {
            myScroller.JumpToDataIndex(gamerTierIndex);
        }

        /// <summary>
        /// Builds a new list on every call, so nothing from an earlier build remains.
        /// </summary>
        private void CreateItemDataList(List<IPvpTiers> gamerTiers, long gamerTierId, IPvpSeason pvpSeason)
        {
            itemDataList = new ItemDataList();

            for (int i = 0; i < gamerTiers.Count; i++)
            {
                var pvpTier = gamerTiers[i];
                var titleItemData = new PrizeItemData();

                titleItemData.ItemType = TITLE_ITEM_TYPE;
                var tierTitleData = new PvpTitleItemView.PvpTitleItemViewData
                {
                    pvpTier = pvpTier,
                    bgColor = gamerTierId == pvpTier.Id ? userTierTitleBgColor : normalTierTitleBgColor,
                    text = pvpTier.LocalizedName
                };
                if (gamerTierId == pvpTier.Id)
                {
                    tierTitleData.text += _localizationService.GetStringForKey(LOCALIZATION_STRING_YOU);
                    // The index is taken before the title is added, so it points at the title row.
                    // For example, if tier A has two rewards and comes before tier B, B's title
                    // lands at index 3. If no tier matches, the field keeps its earlier value.
                    gamerTierIndex = itemDataList.Count;
                }
                titleItemData.Data = tierTitleData;
                // Row size is copied from the prefab's RectTransform rather than measured per row.
                titleItemData.Size = GetPrefabViewByType(titleItemData.ItemType).GetComponent<RectTransform>().rect.size;

                itemDataList.Add(titleItemData);

                List<IReward> rewards = pvpSeason.GetRewardsModelByTier(pvpTier.Id);

                for (int j = 0; j < rewards.Count; j++)
                {
                    // CHARACTER rewards use the card row with no description. Every other product
                    // type uses the general row with the localized prize text.
                    string itemType = (rewards[j].ProductTypeEnum == BankConstants.ProductType.CHARACTER) ? 
                        CARD_REWARD_ITEM_TYPE :
                        GENERAL_REWARD_ITEM_TYPE;
                    string description = (rewards[j].ProductTypeEnum == BankConstants.ProductType.CHARACTER) ?
                        string.Empty :
                        pvpPrizeDescription;

                    var prizeItemData = new PrizeItemData
                    {
                        Data = rewards[j],
                        ItemType = itemType,
                        Size = GetPrefabViewByType(itemType).GetComponent<RectTransform>().rect.size,
                        OnCardSelected = OnCardSelected,
                        description = description
                    };
                    itemDataList.Add(prizeItemData);
                }
            }
        }

        private void OnCardSelected(ICharacterProfileStats characterProfile)
        {
            // Ignores new selections while a popup from an earlier selection is still open.
            if (!proccessingClickedItem)
            {
                proccessingClickedItem = true;
                PopupRequestModel request = _popupRequestService.GetCardDetailsPopup("CardDetailsPopup",
                    characterProfile, () => { 
                        proccessingClickedItem = false;
                    });

                // Pushed through the popup system's singleton instance rather than through the
                // injected services.
                PopupSystemController.instance.Push(request);
            }
        }

        #region IEnhancedScrollerDelegate implementation
        public int GetNumberOfCells(EnhancedScroller scroller)
        {
            // Reads the list that Initialize built.
            return itemDataList.Count;
        }

        public void Clear()
        {
            // Does nothing if the list was never built. Otherwise it empties the list and reloads,
            // so the scroller shows no rows.
            if (itemDataList != null)
            {
                itemDataList.Clear();
                myScroller.ReloadData();
            }
        }

        public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
        {
            // Vertical scrollers use the row height; any other direction uses the width.
            if (scroller.scrollDirection == EnhancedScroller.ScrollDirectionEnum.Vertical)
            {
                return itemDataList[dataIndex].Size.y;
            }

            return itemDataList[dataIndex].Size.x;
        }

        public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
        {
            // Asks the scroller for a view of the row's prefab, which may be a recycled one, and
            // then fills it through the concrete view type its identifier names. An identifier
            // that matches none of the three cases returns the view without any data set.
            var cellView = scroller.GetCellView(GetPrefabViewByType(itemDataList[dataIndex].ItemType));

            switch (cellView.cellIdentifier)
            {
                case CARD_REWARD_ITEM_TYPE:
                    ((PrizeCardRewardItemView)cellView).SetData(itemDataList[dataIndex]);
                    break;
                case GENERAL_REWARD_ITEM_TYPE:
                    ((PrizeGeneralRewardItemView)cellView).SetData(itemDataList[dataIndex]);
                    break;
                case TITLE_ITEM_TYPE:
                    ((PvpTitleItemView)cellView).SetData(itemDataList[dataIndex]);
                    break;
            }
            return cellView;
        }

        private EnhancedScrollerCellView GetPrefabViewByType(string type)
        {
            // Returns the first prefab whose cellIdentifier equals the type, or null when none
            // does. The callers here use the result directly, so each item type needs a matching
            // prefab.
            for (int i = 0; i < prefabs.Count; i++)
            {
                if (prefabs[i].cellIdentifier.Equals(type))
                    return prefabs[i];
            }
            return null;
        }
        #endregion
    }
}
