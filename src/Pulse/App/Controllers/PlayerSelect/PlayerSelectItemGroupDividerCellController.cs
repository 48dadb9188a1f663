/*
 * Scroll list cell that shows a section heading by passing its title to the item view.
 */
using BridaFen.Pulse.Presentation.Popups.PlayerSelect;
using EnhancedUI.EnhancedScroller;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.PlayerSelect
{
    public class PlayerSelectItemGroupDividerCellController : EnhancedScrollerCellView
    {
        [SerializeField] PlayerSelectGroupDividerItemView itemView;

        public void SetData(string title)
        {
            this.itemView.SetTitle(title);
        }
    }
}
