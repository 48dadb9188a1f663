/*
 * Dynamic-size scroller cell that exposes a GuildController and a GuildInfoPopupButton as public
 * fields for the code that fills each row.
 */
using BridaFen.Pulse.App.Controllers.Common.Cells;
using BridaFen.Pulse.App.Controllers.Common.PopupButtons;
using BridaFen.Pulse.App.Controllers.Guild;
using EnhancedUI.EnhancedScroller;

namespace BridaFen.Pulse.Presentation.Views.Guild
{
	public class GuildSearchGuildCellView : DynamicSizeEnhancedScrollerCellView
	{
		public GuildController guildController;
		public GuildInfoPopupButton popupButton;
	}
}
