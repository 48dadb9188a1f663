/*
 * Feeds GuildMemberItemData rows to an EnhancedScroller. InitializeList scrolls back to the top,
 * stores the rows, and stamps each row's Size from the prefab entry for its CellType. Only then
 * does it install itself as the delegate, so size queries find values ready. GetCellView picks the
 * prefab by type, casts the recycled view to the matching controller, and passes it either the
 * whole row or just the divider title.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using EnhancedUI.EnhancedScroller;

namespace BridaFen.Pulse.App.Controllers.Guild
{
    public class GuildMemberListDelegate : MonoBehaviour, IEnhancedScrollerDelegate
    {
        [Serializable]
        public class CellPrefabEntry
        {
            [SerializeField] public GuildMemberListController.CellType CellType;
            [SerializeField] public EnhancedScrollerCellView cellPrefab;
            /// <summary>
            /// Cached height; 0 means not yet measured, so a zero-height prefab is measured again
            /// on every read.
            /// </summary>
            float size;

            public float Size
            {
                get
                {
                    if (size == 0)
                    {
                        size = cellPrefab.GetComponent<RectTransform>().rect.height;
                    }
                    return size;
                }
            }
        }

        [SerializeField] protected EnhancedScroller myScroller;

        [SerializeField] protected List<CellPrefabEntry> prefabs;
        
        List<GuildMemberItemData> itemDataList;
        
        public void InitializeList(List<GuildMemberItemData> itemDataList)
        {
            myScroller.JumpToDataIndex(0, 0, 0, true, EnhancedScroller.TweenType.immediate, 0, null);
            this.itemDataList = itemDataList;
            ConfigCellSizes();
            myScroller.Delegate = this;
        }

        public int GetNumberOfCells(EnhancedScroller scroller)
        {
            return itemDataList.Count;
        }

        public void Clear()
        {
            if (itemDataList != null)
            {
                // Clears the same list object built by GuildMemberListController, then reloads
                // with zero cells and drops recycled views.
                itemDataList.Clear();
                myScroller.ReloadData();
                myScroller.ClearRecycled();
            }
        }

        public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
        {
            return itemDataList[dataIndex].Size;
        }

        public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
        {
            // Each CellType needs an entry in prefabs; GetCellPrefabEntry returns null when none
            // matches.
            EnhancedScrollerCellView scrollerCell = scroller.GetCellView(GetCellPrefabEntry(itemDataList[dataIndex].CellType).cellPrefab);

            switch (itemDataList[dataIndex].CellType)
            {
                case GuildMemberListController.CellType.MEMBER:
                    // The MEMBER prefab must carry GuildMemberItemController and the DIVIDER
                    // prefab GuildMemberItemDividerController, or these casts throw.
                    GuildMemberItemController itemCell = (GuildMemberItemController)scrollerCell;
                    itemCell.SetData(itemDataList[dataIndex]);
                    break;

                case GuildMemberListController.CellType.DIVIDER:
                    GuildMemberItemDividerController dividerCell = (GuildMemberItemDividerController)scrollerCell;
                    dividerCell.SetData(itemDataList[dataIndex].DividerTitle);
                    break;
            }

            return scrollerCell;
        }
        
        void ConfigCellSizes()
        {
            for (int i = 0; i < itemDataList.Count; i++)
            {
                itemDataList[i].Size = GetCellPrefabEntry(itemDataList[i].CellType).Size;
            }
        }

        CellPrefabEntry GetCellPrefabEntry(GuildMemberListController.CellType cellType)
        {
            // The first entry with a matching type wins; later duplicates in the list are ignored.
            CellPrefabEntry entry= null;

            for (int i = 0; i < prefabs.Count; i++)
            {
                if (prefabs[i].CellType == cellType)
                {
                    entry = prefabs[i];
                    break;
                }
            }

            return entry;
        }
    }
}
