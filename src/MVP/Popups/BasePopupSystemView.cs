using BridaFen.MVP.Common;

namespace BridaFen.MVP.Popups
{
	/// <summary>
	/// Base of the views in the popup container scene; the popup system hands each of them its
	/// model, and they redraw whenever the popup stacks change.
	/// </summary>
	public abstract class BasePopupSystemView : SingleEventView<PopupSystemModel>
	{
	}
}
