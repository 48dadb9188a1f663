/*
 * Dynamic-size scroller cell that exposes a single SpriteProxy, bannerProxy, for other code to
 * fill.
 */
using BridaFen.Pulse.App.Controllers.Common.Cells;
using EnhancedUI.EnhancedScroller;

namespace BridaFen.Pulse.Presentation.Views.Guild
{
	public class GuildIconSelectCellView : DynamicSizeEnhancedScrollerCellView
	{
		public SpriteProxy bannerProxy;
	}
}
