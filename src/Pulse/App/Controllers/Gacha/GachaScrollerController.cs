/*
 * Fills an EnhancedScroller with gacha shop banners grouped by their gacha group. The Initialize
 * coroutine builds one flat list of cell data: for each group, a divider holding the localized
 * group name, followed by one banner per gacha whose group id maps to a known cell type. The
 * scroller then calls back as its delegate for counts, sizes and prefab views. The visibility
 * callback pushes data into each cell as it becomes active. Initialize does not finish until the
 * first visible banners report they are loaded. Banner clicks are passed to GachaController once.
 */
using UnityEngine;
using UnityEngine.UI;
using Zenject;
using EnhancedUI.EnhancedScroller;
using System.Collections.Generic;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.App.Common.Services;
using static Extensions;
using BridaFen.MVP.Popups.Messages;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.GachaModule.Models;
using BridaFen.Pulse.Presentation.Views.ShopModule;
using BridaFen.Pulse.Domain.Models;
using System.Collections;
using BridaFen.Pulse.App.Services;

namespace BridaFen.Pulse.App.Controllers.Gacha
{
    public class GachaScrollerController : MonoBehaviour, IEnhancedScrollerDelegate
    {
        // Zenject Injections
        [Inject]
        ILocalizationService _localizationService;
        [Inject]
        IPopupRequestService _popupRequestService;
        [Inject]
        IPopupService _popupService;

        [SerializeField] private EnhancedScroller myScroller;
        /// <summary>
        /// Cell prefabs are matched by their cellIdentifier against the CellType strings;
        /// GetPrefabViewByType takes the first match.
        /// </summary>
        [SerializeField] private List<EnhancedScrollerCellView> prefabs = new List<EnhancedScrollerCellView>();
        GachaController controller;


        /// <summary>
        /// A single flat list of dividers and banners in display order, indexed by the scroller's
        /// data index.
        /// </summary>
        List<GachaShopCellData> itemDataList;

        /// <summary>
        /// Group ids from gacha detail data that map to banner cell types; groups with any other id
        /// produce only a divider.
        /// </summary>
        const int GACHA_GROUP_FEATURED = 2;
        const int GACHA_GROUP_PREMIUM = 3;
        const int GACHA_GROUP_FREE = 4;

        /// <summary>
        /// These strings must equal the prefabs' cellIdentifier values, because both prefab lookup
        /// and the visibility and click dispatches compare against them.
        /// </summary>
        public class CellType
        {
            public const string PREMIUM = "Premium";
            public const string FEATURED = "Featured";
            public const string FREE = "Free";
            public const string DIVIDER = "Divider";
        }

        /// <summary>
        /// Banners that become visible before initialization ends; Initialize waits on them.
        /// </summary>
        List<GachaShopCellView> initialCells;
        bool initialized;
        /// <summary>
        /// Set by the first handled banner click. In this class only Initialize clears it, so later
        /// clicks are ignored until then.
        /// </summary>
        bool proccessingClickedItem;

        public IEnumerator Initialize(GachaController controller)
        {
            initialized = false;
            proccessingClickedItem = false;

            this.controller = controller;
            initialCells = new List<GachaShopCellView>();

            // The data list has to exist before ReloadData, since the scroller immediately asks
            // for counts, sizes and views.
            CreateGachaBannerItemDataList();

            // The visibility handler is subscribed before reloading so the first cells shown
            // during the reload get their data and are queued in initialCells.
            myScroller.cellViewVisibilityChanged += CellViewVisibilityChanged;
            myScroller.Delegate = this;
            myScroller.ReloadData();

            // Only the head of the queue is checked, once per frame, so banners are waited on in
            // the order they became visible. If none were queued, the loop is skipped.
            while (initialCells.Count > 0)
            {
                yield return 0;
                if (initialCells[0].IsLoaded)
                {
                    initialCells.RemoveAt(0);
                }
            }

            // From here on, newly visible banners are no longer queued, and the view is reset to
            // the top.
            initialized = true;
            myScroller.ScrollPosition = 0f;
        }

        public void Reset()
        {
            myScroller.JumpToDataIndex(0);
        }

        void OnDisable()
        {
            // The handler is added again on the next Initialize, not in OnEnable.
            myScroller.cellViewVisibilityChanged -= CellViewVisibilityChanged;
        }

        void Update()
        {
            // Pressing A jumps the list back to the first item.
            if (Input.GetKeyDown(KeyCode.A))
            {
                myScroller.JumpToDataIndex(0);
            }
        }

        void CreateGachaBannerItemDataList()
        {
            // When there is no gacha array, itemDataList is not rebuilt, and GetNumberOfCells
            // reports 0 if it was never created.
            if (controller.AvailableGacha != null)
            {
                Dictionary<int, List<IGamerGacha>> availableGachaByGroup = new Dictionary<int, List<IGamerGacha>>();

                for (int i = 0; i < controller.AvailableGacha.Length; i++)
                {
                    IGachaDetail gachaDetail = controller.AvailableGacha[i].GachaDetail;
                    if (null != gachaDetail)
                    {
                        // Gachas are grouped by their detail's group id. A gacha with no detail is
                        // left out and an error popup names its primary offer id.
                        if (!availableGachaByGroup.ContainsKey(gachaDetail.Group))
                            availableGachaByGroup.Add(gachaDetail.Group, new List<IGamerGacha>());

                        availableGachaByGroup[gachaDetail.Group].Add(controller.AvailableGacha[i]);
                    }
                    else
                    {
                        ShowError($"GachaOffer Id['{controller.AvailableGacha[i].GetPrimaryOffer().Id}'] is refering to missing GachaGroup\nPlease add entry to master data.");
                    }
                }

                itemDataList = new List<GachaShopCellData>();

                // Groups come out in the dictionary's enumeration order. Each group with entries
                // gets its divider first, so dividers and banners alternate by group.
                foreach (KeyValuePair<int, List<IGamerGacha>> entry in availableGachaByGroup)
                {
                    List<IGamerGacha> groupedGachaBanner = entry.Value;
                    if (groupedGachaBanner.Count > 0)
                    {

                        GachaShopCellData cellDivider = new GachaShopCellData();
                        // The divider's data is the localized name of the first gacha's group, and
                        // its size is the divider prefab's RectTransform size.
                        cellDivider.Data = _localizationService.GetStringForKey(groupedGachaBanner[0].GachaDetail.GachaGroup.NameLK);
                        cellDivider.ItemType = CellType.DIVIDER;
                        cellDivider.Size = GetPrefabViewByType(cellDivider.ItemType).GetComponent<RectTransform>().rect.size;

                        itemDataList.Add(cellDivider);

                        for (int i = 0; i < groupedGachaBanner.Count; i++)
                        {
                            GachaShopCellData cell = new GachaShopCellData();

                            switch (entry.Key)
                            {
                                case GACHA_GROUP_FEATURED:
                                    cell.ItemType = CellType.FEATURED;
                                    break;
                                case GACHA_GROUP_PREMIUM:
                                    cell.ItemType = CellType.PREMIUM;
                                    break;
                                case GACHA_GROUP_FREE:
                                    cell.ItemType = CellType.FREE;
                                    break;
                                default:
                                    // An unknown group id nulls the cell so nothing is added; its
                                    // divider is still in the list.
                                    cell = null;
                                    break;
                            }

                            if (null != cell)
                            {
                                cell.Data = entry.Value[i];
                                // The banner size comes from the prefab's own GetCellSize, not its
                                // RectTransform.
                                cell.Size = GetPrefabViewByType(cell.ItemType).GetComponent<GachaShopCellView>().GetCellSize();
                                cell.OnClick = OnGachaBannerClicked;

                                itemDataList.Add(cell);
                            }
                        }
                    }
                }
            }
        }

        public int GetNumberOfCells(EnhancedScroller scroller)
        {
            // A missing list reports zero cells, so the scroller can reload before any data
            // exists.
            return null != itemDataList ? itemDataList.Count : 0;
        }


        /// <summary>
        /// Empties the data, reloads so no cells stay visible, and then discards recycled views.
        /// </summary>
        public void Clear()
        {
            if (null != itemDataList)
            {
                itemDataList.Clear();
                myScroller.ReloadData();
                myScroller.ClearRecycled();
            }
        }
        // This function returns the size of the cells. This is necessary
        // for the EnhancedScroller to know how large the cells are and how
        // many to display at once.
        public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
        {
            if (scroller.scrollDirection == EnhancedScroller.ScrollDirectionEnum.Vertical)
            {
                // The cell length keeps the stored aspect ratio at the scroller's lateral size.
                // For example, Size (400, 200) with lateral 800 gives 800 × 200 / 400 = 400 when
                // vertical, or 800 × 400 / 200 = 1600 when horizontal.
                return scroller.EffectiveLateralCellSize * (itemDataList[dataIndex].Size.y / itemDataList[dataIndex].Size.x);
            }
            else
            {
                return scroller.EffectiveLateralCellSize * (itemDataList[dataIndex].Size.x / itemDataList[dataIndex].Size.y);
            }
        }

        // This function gets called by the EnhancedScroller when a cell is
        // being created or reused.
        public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
        {
            // The scroller reuses or creates a view of the matching prefab. Data is not set here;
            // CellViewVisibilityChanged sets it when the cell becomes active.
            EnhancedScrollerCellView cellView = scroller.GetCellView(
                GetPrefabViewByType(itemDataList[dataIndex].ItemType)
            );

            return cellView;
        }


        void OnGachaBannerClicked(EnhancedScrollerCellView item)
        {
            // Only the first click is passed on. Non-banner identifiers still set the flag, and a
            // banner with no gacha is dropped without calling the controller.
            if (!proccessingClickedItem)
            {
                proccessingClickedItem = true;

                switch (item.cellIdentifier)
                {
                    case CellType.FEATURED:
                    case CellType.PREMIUM:
                    case CellType.FREE:

                        IGamerGacha gamerGacha = ((GachaShopCellView)item).GetGamerGacha();

                        if (null != gamerGacha)
                        {
                            controller.HandleGachaBannerClickedEvent(gamerGacha);
                        }

                        break;
                }
            }
        }


        void ShowError(string errorMessage)
        {
            // The popup is a simple OK dialog titled "Server Error" that shows the given message.
            PopupRequestModel popupRequest = _popupRequestService.GetSimpleOKPopup("StandardPopup", "Server Error", errorMessage, null, null);

            _popupService.Push(popupRequest, LoadingType.TimeBasedSpinnerOverlay, false, false);
        }

        void CellViewVisibilityChanged(EnhancedScrollerCellView cellView)
        {
            // Inactive cells are skipped; active cells get the data at their current data index,
            // so recycled views show the right item.
            if (cellView.active)
            {
                switch (cellView.cellIdentifier)
                {
                    case CellType.DIVIDER:

                        GachaShopCellDividerView divider = (GachaShopCellDividerView)cellView;
                        divider.SetData(itemDataList[cellView.dataIndex]);
                        break;
                    case CellType.FEATURED:
                    case CellType.PREMIUM:
                    case CellType.FREE:

                        GachaShopCellView banner = (GachaShopCellView)cellView;
                        banner.SetData(itemDataList[cellView.dataIndex]);
                        // Only banners are queued for the loading wait; dividers are not.
                        if (!initialized)
                            initialCells.Add(banner);
                        break;
                }
            }
        }

        EnhancedScrollerCellView GetPrefabViewByType(string type)
        {
            for (int i = 0; i < prefabs.Count; i++)
            {
                if (prefabs[i].cellIdentifier.Equals(type))
                {
                    return prefabs[i];
                }
            }
            // Returns null when no prefab has a matching identifier.
            return null;
        }

    }

    /// <summary>
    /// One scroller item: ItemType picks the prefab, and Data holds either the divider's localized
    /// text or the banner's IGamerGacha. Size is the reference size used for the aspect-ratio
    /// sizing.
    /// </summary>
    public class GachaShopCellData
    {
        public string ItemType { get; set; }
        public System.Object Data { get; set; }
        public Vector2 Size { get; set; }
        public System.Action<EnhancedScrollerCellView> OnClick;
    }

}
