/*
 * Feeds the player-picker rows to an EnhancedScroller. Setup stores the row list and registers
 * this object as the scroller's delegate on first use, then forces a refresh. After that the
 * scroller asks for the row count, each row's height and a cell view per visible row, and
 * GetCellView picks the prefab by row type and fills it from the matching data.
 */
using System;
using System.Collections.Generic;
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.App.Controllers.PlayerSelect
{
    public class PlayerSelectPopupScrollListDelegate : IEnhancedScrollerDelegate
    {
        EnhancedScroller scroller;
        List<PlayerSelectItemCellData> data = null;
        PlayerSelectPopupListElementDictionary prefabDictionary;
        bool initialized;

        public PlayerSelectPopupScrollListDelegate(EnhancedScroller scroller, PlayerSelectPopupListElementDictionary prefabDictionary)
        {
            this.initialized = false;
            this.scroller = scroller;
            this.prefabDictionary = prefabDictionary;
        }

        /// <summary>
        /// The delegate is assigned only once, and later calls just swap the list and force a
        /// refresh.
        /// </summary>
        public void Setup(List<PlayerSelectItemCellData> data)
        {
            this.data = data;
            if (!this.initialized)
            {
                this.scroller.Delegate = this;
                this.initialized = true;
            }

            scroller.ForceRefresh(false);
        }

        public void Refresh()
        {
            this.scroller.RefreshActiveCellViews();
        }

        /// <summary>
        /// Setup must run before the scroller queries the delegate, because the list starts as
        /// null.
        /// </summary>
        public int GetNumberOfCells(EnhancedScroller scroller)
        {
            return this.data.Count;
        }

        /// <summary>
        /// Empties the list and reloads so the scroller shows no rows; it does nothing before
        /// Setup.
        /// </summary>
        public void Clear()
        {
            if (this.data != null)
            {
                this.data.Clear();
                scroller.ReloadData();
            }
        }

        public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
        {
            return this.data[dataIndex].Size;
        }

        public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
        {
            PlayerSelectItemCellData cellEntry = this.data[dataIndex];
            PlayerSelectPopupListelementType elementType = cellEntry.CellType;
            // The scroller returns a cell view for this row type's prefab, and the cell is
            // reconfigured each time it is handed out.
            var cellView = scroller.GetCellView(this.prefabDictionary.Get(elementType));
            this.ConfigureCell(elementType, cellEntry, cellView);

            return cellView;
        }

        /// <summary>
        /// Each prefab must carry the controller component for its type, because the as casts rely
        /// on it.
        /// </summary>
        void ConfigureCell(PlayerSelectPopupListelementType type, PlayerSelectItemCellData data, EnhancedScrollerCellView cellView)
        {
            switch (type)
            {
                case PlayerSelectPopupListelementType.Divider:
                    this.ConfigureDivider(cellView as PlayerSelectItemGroupDividerCellController, data.DividerData);
                    break;

                case PlayerSelectPopupListelementType.Player:
                    this.ConfigurePlayer(cellView as PlayerSelectItemPlayerCellController, data.PlayerData);
                    break;

                case PlayerSelectPopupListelementType.Message:
                    this.ConfigureMessage(cellView as PlayerSelectItemMessageCellController, data.MessageData);
                    break;
            }
        }

        void ConfigureDivider(PlayerSelectItemGroupDividerCellController controller, PlayerSelectItemCellData.DividerCellData data)
        {
            controller.SetData(data.Title);
        }

        void ConfigurePlayer(PlayerSelectItemPlayerCellController controller, PlayerSelectItemCellData.PlayerCellData data)
        {
            controller.SetData(data);
        }

        void ConfigureMessage(PlayerSelectItemMessageCellController controller, PlayerSelectItemCellData.MessageCellData data)
        {
            controller.SetData(data.Message);
        }
    }
}
