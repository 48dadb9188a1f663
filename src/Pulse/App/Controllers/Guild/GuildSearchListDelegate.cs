/*
 * Feeds a scroller from the cell data list that GuildSearchListController fills. Refresh stores
 * the scroller, list and prefab lookup, makes itself the scroller's delegate and forces a redraw;
 * the scroller then asks for the cell count, each cell's height and each cell view. Cell views
 * come from the scroller via the prefab for the cell's type and are configured as a divider or a
 * guild entry. A guild status change from a guild entry's popup button goes out through
 * OnGuildStatusChanged to the callback from the latest Refresh.
 */
using System.Collections.Generic;
using BridaFen.Pulse.App.Controllers.Common.PopupButtons;
using BridaFen.Pulse.Domain.GuildModule.Services;
using BridaFen.Pulse.Domain.KeyValueModule.Services;
using BridaFen.Pulse.Presentation.Views.Guild;
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.Guild
{
    public class GuildSearchListDelegate : MonoBehaviour, IEnhancedScrollerDelegate
    {
        [Inject]
        private IPulseGuildService _guildService;

        [Inject]
        private IKeyValueService _keyValueService;

        public delegate void GuildStatusChangedDelegate();
        public event GuildStatusChangedDelegate OnGuildStatusChanged = () => { };

        private List<GuildSearchListController.CellData> data;
        private GuildSearchCellPrefabDictionary prefabDictionary;
        private EnhancedScroller scroller;

        public void Refresh(EnhancedScroller scroller, List<GuildSearchListController.CellData> data, GuildSearchCellPrefabDictionary prefabDictionary, GuildStatusChangedDelegate guildStatusChangedCallback)
        {
            // A null scroller leaves all earlier state in place, including the previous callback.
            if (scroller == null)
                return;

            this.scroller = scroller;
            this.data = data;
            this.prefabDictionary = prefabDictionary;

            OnGuildStatusChanged = () => { };
            OnGuildStatusChanged += guildStatusChangedCallback;

            scroller.Delegate = this;
            scroller.ForceRefresh();
        }

        public int GetNumberOfCells(EnhancedScroller scroller)
        {
            // Assumes Refresh has run with a non-null scroller, since data is null before that.
            return data.Count;
        }

        public void Clear()
        {
            if (data != null)
            {
                data.Clear();
                // Reloading after emptying the shared list shows zero cells, then ClearRecycled
                // drops pooled views; scroller is stored whenever data is, so it is set here.
                scroller.ReloadData();
                scroller.ClearRecycled();
            }
        }

        public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
        {
            return prefabDictionary.Get(data[dataIndex].type).CellHeight;
        }

        public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
        {
            GuildSearchListController.CellData cellData = data[dataIndex];
            EnhancedScrollerCellView cellView = scroller.GetCellView(prefabDictionary.Get(cellData.type));
            ConfigureCell(cellData, cellView);
            return cellView;
        }

        /// <summary>
        /// The type field picks the cast, so it must match the subclass; a mismatched pair makes
        /// the as cast yield null and the configure method throw.
        /// </summary>
        private void ConfigureCell(GuildSearchListController.CellData cellData, EnhancedScrollerCellView cellView)
        {
            switch(cellData.type) {
            case GuildSearchListController.CellType.DIVIDER:
                ConfigureDivider(cellView as GuildSearchDividerCellView, cellData as GuildSearchListController.DividerCellData);
                break;
            case GuildSearchListController.CellType.GUILD_ENTRY:
                ConfigureGuildEntry(cellView as GuildSearchGuildCellView, cellData as GuildSearchListController.GuildEntryCellData);
                break;
            }
        }

        private void ConfigureDivider(GuildSearchDividerCellView view, GuildSearchListController.DividerCellData data)
        {
            view.text.text = data.title;
        }

        private void ConfigureGuildEntry(GuildSearchGuildCellView view, GuildSearchListController.GuildEntryCellData data)
        {
            // Cell views are recycled, so every field, including the services the nested
            // controller needs, is set again each time a guild entry is shown.
            view.guildController.Init(_guildService, _keyValueService);
            view.guildController.Guild = data.guild;
            view.popupButton.guildId = data.guild.Id;
            view.popupButton.ResetOnGuildJoined(HandleGuildStatusChanged);
        }

        private void HandleGuildStatusChanged()
        {
            if (OnGuildStatusChanged != null) {
                OnGuildStatusChanged();
            }
        }

    }
}
