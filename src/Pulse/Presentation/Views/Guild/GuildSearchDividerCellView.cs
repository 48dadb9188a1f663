/*
 * Text scroller cell subclass with no members of its own; all its behaviour comes from
 * TextEnhancedScrollerCell.
 */
using BridaFen.Pulse.App.Controllers.Common.Cells;

namespace BridaFen.Pulse.Presentation.Views.Guild
{
	public class GuildSearchDividerCellView : TextEnhancedScrollerCell
	{
	}
}
