/*
 * Supplies guild icons to an enhanced scroller grid built on GridSelectionController. Init pulls
 * the icon list from the guild service and sets loadingOperations to its count. Each cell handed
 * to the scroller starts a coroutine that swaps its banner asset and decrements the counter once
 * the load finishes, so the counter tracks outstanding icon loads.
 */
using UnityEngine;
using EnhancedUI.EnhancedScroller;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.Presentation.Views.Guild;
using System.Collections;
using System.Collections.Generic;
using BridaFen.Pulse.Domain.GuildModule.Services;
using BridaFen.GuildModule.Models.MasterData;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.Guild
{
    public class GuildIconSelectionGridController : GridSelectionController
    {
        [SerializeField] GuildIconSelectCellView cellViewPrefab;

        [Inject]
        IPulseGuildService _guildService;

	    List<IGuildIcon> data = new List<IGuildIcon>();
        /// <summary>
        /// Captured from the scroller's GetCellView call so Clear can reload it; it stays null
        /// until a cell has been requested.
        /// </summary>
        EnhancedScroller scroller;

        public override void Init()
        {
            base.Init();
            data = _guildService.AllGuildIcons;
            loadingOperations = data.Count;
        }

        public override int GetNumberOfCells(EnhancedScroller scroller)
        {
            return data.Count;
        }

        public override void Clear()
        {
            if (data != null)
            {
                data.Clear();
                scroller.ReloadData();
            }
        }

        public override float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
        {
            // Every cell uses the prefab's height, so all icon cells are the same size.
            return cellViewPrefab.CellHeight;
        }

        public override EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
        {
            this.scroller = scroller;

            IGuildIcon iconData = data[dataIndex];
            GuildIconSelectCellView cellView = scroller.GetCellView(cellViewPrefab) as GuildIconSelectCellView;

            ConfigureCell(dataIndex, iconData, cellView);

            return cellView;
        }

        void ConfigureCell(int dataIdx, IGuildIcon iconData, GuildIconSelectCellView cellView)
        {
            base.ConfigureCell(dataIdx, cellView);
            StartCoroutine(LoadCellRoutine(iconData, cellView));
        }

        IEnumerator LoadCellRoutine(IGuildIcon iconData, GuildIconSelectCellView cellView)
        {
            cellView.bannerProxy.ChangeAsset(iconData.AssetBundleLoadInfo);
            // The decrement waits for the asset load, so loadingOperations drops after each asset
            // finishes loading rather than when the load starts.
            yield return cellView.bannerProxy.WaitForLoad();
            loadingOperations--;
        }
    }
}
