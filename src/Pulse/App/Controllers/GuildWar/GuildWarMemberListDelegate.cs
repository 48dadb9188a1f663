/*
 * Supplies the member scroller with one guild's members: the cell count, a fixed cell height taken
 * from the prefab, and recycled cell views configured per member. Initialize must come before the
 * scroller asks for sizes. Refresh only swaps the guild reference, and the owner has to redraw.
 */
using BridaFen.Pulse.Domain.GuildWarModule.Aggregates;
using EnhancedUI.EnhancedScroller;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.GuildWar
{
    public class GuildWarMemberListDelegate : IEnhancedScrollerDelegate
    {
        IGuildWarGuild guildWarGuild;
        GuildWarMemberListCellView cellPrefab;
        float cellSize;

        public void Initialize(GuildWarMemberListCellView prefab)
        {
            cellPrefab = prefab;
            cellSize = cellPrefab.GetComponent<RectTransform>().rect.height;
        }

        public void Refresh(IGuildWarGuild guild)
        {
            guildWarGuild = guild;
        }

        public void Clear() { }

        public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
        {
            GuildWarMemberListCellView cellView = scroller.GetCellView(cellPrefab) as GuildWarMemberListCellView;
            // The data index doubles as the rank passed to the cell.
            cellView.Configure(guildWarGuild.Members[dataIndex], dataIndex);
            return cellView;
        }

        public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
        {
            return cellSize;
        }

        public int GetNumberOfCells(EnhancedScroller scroller)
        {
            // With no guild set yet, the list is empty.
            if (guildWarGuild == null)
            {
                return 0;
            }
            return guildWarGuild.Members.Length;
        }


    }
}
