/*
 * Rate-game popup that closes itself when the rate-game service raises OnRateGamePopupDisabled. It
 * subscribes after the base initialization and unsubscribes in Close, before the base close runs.
 */
using BridaFen.MVP.Popups.Messages;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.Controllers.ControllerModels;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Presentation.Popups.RateGame;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.PopupControllers.RateGame
{
	/// <summary>
	/// Popup to allow the user to submit feedback used for Game rating.
	/// </summary>
	public class RateGamePopupController : BaseModelPopupController<RateGamePopupModel, RateGamePopupRequestData>
	{
		[Inject] private IRateGameService _rateGameService;

		public override void Initialize()
		{
			base.Initialize();
			_rateGameService.OnRateGamePopupDisabled += Close;
		}

		public override void Close()
		{
			// Removing the handler here keeps a later event from calling Close on a popup that is
			// already closed.
			_rateGameService.OnRateGamePopupDisabled -= Close;
			base.Close();
		}
	}
}
