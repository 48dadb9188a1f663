/*
 * Scroller cell that reports a click on itself to whoever set onItemClickedEvent; with no listener
 * the click is ignored.
 */
using System;
using EnhancedUI.EnhancedScroller;

namespace BridaFen.Pulse.Presentation.Views.CollectionModule
{
	public class InventoryCardBackItemAddView : EnhancedScrollerCellView
    {
		public Action<InventoryCardBackItemAddView> onItemClickedEvent;
		
		public virtual void ClickItem()
		{
			if (this.onItemClickedEvent != null)
			{
				this.onItemClickedEvent(this);
			}
		}
	}
}
