/*
 * Scroller cell whose click hands the cell itself to onItemClickedEvent; with no listener set,
 * clicking does nothing.
 */
using System;
using EnhancedUI.EnhancedScroller;

namespace BridaFen.Pulse.Presentation.Views.CollectionModule
{
	public class InventoryEssenceItemAddView : EnhancedScrollerCellView
    {
		public Action<InventoryEssenceItemAddView> onItemClickedEvent;
		
		public virtual void ClickItem()
		{
			if (this.onItemClickedEvent != null)
			{
				this.onItemClickedEvent(this);
			}
		}
	}
}
