using BridaFen.MVP.Popups.Base;
using BridaFen.Pulse.Presentation.Popups.Loading;

namespace BridaFen.Pulse.App.Controllers.PopupControllers.Loading
{
	public abstract class BaseLoadingPopupController : BaseModelPopupController<LoadingPopupModel, LoadingPopupRequestData>
	{
		public virtual void CloseLoadingPopup()
        {
			Close();
        }

		/// <summary>
		/// The back press is consumed so it does not reach other handlers, and the popup stays
		/// open.
		/// </summary>
		public override void HandleBackButton(out bool handled)
		{
			// Notes: this popup can't be closed by a device back button press
			handled = true;
		}
	}
}
