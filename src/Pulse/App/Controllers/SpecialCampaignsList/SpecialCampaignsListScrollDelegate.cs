/*
 * Feeds the special-campaigns scroller. Init stores the cell data, the prefab-per-type dictionary
 * and the callbacks, makes this object the scroller's delegate and forces a refresh. The scroller
 * then asks for cell counts, heights and views. Each view is fetched through the scroller by its
 * type's prefab and configured as either a divider or a banner. Banner taps return through
 * HandleCellTapped and are raised as OnRegionTapped with the banner's data.
 */
using System.Collections.Generic;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.Controllers.Common.Cells;
using BridaFen.Pulse.Presentation.Models.SpecialCampaigns;
using BridaFen.Pulse.Presentation.Views.SpecialCampaigns.Cells;
using EnhancedUI.EnhancedScroller;


namespace BridaFen.Pulse.App.Controllers.SpecialCampaignsList
{
    public class SpecialCampaignsListScrollDelegate : IEnhancedScrollerDelegate
    {
        public delegate void RegionTappedDelegate(SpecialCampaignsListBannerData data);

        /// <summary>
        /// The event starts with a no-op handler, so it always has at least one subscriber.
        /// </summary>
        public event RegionTappedDelegate OnRegionTapped = (data) => { return; };

        /// <summary>
        /// The last tap handler is kept so the next Init can unsubscribe it; otherwise repeated
        /// Init calls would stack handlers and fire each one.
        /// </summary>
        private RegionTappedDelegate oldTapDelegate;

        private TimerController.TimerFinishedDelegate timerDelegate;

        private List<SpecialCampaignsListCellData> data;

        private SpecialCampaignsListElementDictionary prefabDictionary;

        private EnhancedScroller scroller;

        public void Init(
            EnhancedScroller scroller,
            List<SpecialCampaignsListCellData> data,
            SpecialCampaignsListElementDictionary prefabDictionary,
            RegionTappedDelegate tapDelegate,
            TimerController.TimerFinishedDelegate eventExpiredDelegate)
        {
            //fill properties
            this.scroller = scroller;
            // The list is kept by reference, so Clear also empties the caller's list.
            this.data = data;
            this.prefabDictionary = prefabDictionary;

            //reconfig callbacks
            if (oldTapDelegate != null)
            {
                this.OnRegionTapped -= oldTapDelegate;
            }
            this.OnRegionTapped += tapDelegate;
            oldTapDelegate = tapDelegate;
            
            
            this.timerDelegate = eventExpiredDelegate;


            //properly assign delegate
            scroller.Delegate = this;

            //refresh 
            scroller.ForceRefresh();
        }

        #region IEnhancedScrollerDelegate - delegates from scroller

        public int GetNumberOfCells(EnhancedScroller scroller)
        {
            // This throws until Init has supplied a list, because data starts out null.
            return data.Count;
        }

        public void Clear()
        {
            if (data != null)
            {
                data.Clear();
                scroller.ReloadData();
            }
        }

        public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
        {
            // The height comes from the prefab registered for the item's type, so every item of
            // one type has the same height.
            return prefabDictionary.Get(data[dataIndex].type).CellHeight;
        }

        public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
        {
            SpecialCampaignsListCellData currentData = data[dataIndex];
            SpecialCampaignsListElementType elementType = currentData.type;

            //get from prefab
            EnhancedScrollerCellView cellPrefab = prefabDictionary.Get(elementType);
            //get cell from scroller
            EnhancedScrollerCellView cellView = scroller.GetCellView(cellPrefab);

            // The scroller hands back recycled views, so the cell must be set up again here for
            // the current item.
            ConfigureCell(elementType, currentData, cellView);

            return cellView;
        }

        private void ConfigureCell(
            SpecialCampaignsListElementType type,
            SpecialCampaignsListCellData data,
            EnhancedScrollerCellView cellView)
        {
            // Element types not named in this switch get no configuration and are returned as the
            // scroller produced them.
            switch (type)
            {
                case SpecialCampaignsListElementType.Divider:
                    // A divider item carries its label as a plain string in data.data. A banner
                    // item is the cell data object itself, cast to SpecialCampaignsListBannerData.
                    ConfigureDivider(cellView as SpecialCampaignsListDividerView, data.data as string);
                    break;
                case SpecialCampaignsListElementType.SmallBanner:
                case SpecialCampaignsListElementType.LargeBanner:
                case SpecialCampaignsListElementType.LargeEventRewardBanner:
                case SpecialCampaignsListElementType.SmallEventRewardBanner:
                    ConfigureBanner((cellView as SpecialCampaignsListBannerView), data as SpecialCampaignsListBannerData);
                    break;
            }
        }

        #endregion

        #region Elements configuration

        private void ConfigureDivider(SpecialCampaignsListDividerView view, string data)
        {
            view.text.text = data;
        }

        private void ConfigureBanner(SpecialCampaignsListBannerView view, SpecialCampaignsListBannerData data)
        {
            view.Initialize();
            SpecialCampaignsListBannerViewController.Configure(view, data, HandleCellTapped, timerDelegate);
            
        }

        #endregion

        private void HandleCellTapped(int dataIdx)
        {
            SpecialCampaignsListCellData cell = this.data[dataIdx];
            // Taps on dividers are dropped. Any other item is cast with "as", so an item that is
            // not banner data would reach the handlers as null.
            if (cell.type != SpecialCampaignsListElementType.Divider)
            {
                OnRegionTapped?.Invoke(cell as SpecialCampaignsListBannerData);
            }
        }
    }
}
