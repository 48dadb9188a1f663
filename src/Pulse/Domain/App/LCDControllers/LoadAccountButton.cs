/*
 * Starts a load through the LCD controller when clicked, and reacts to whichever callback reports
 * the outcome. For the duration of the load, HideLoading is attached to the controller's
 * OnHideLoading event. A successful load pushes an OK popup whose button calls the error
 * controller's Restart. A Disconnected or UnsupportedDevice error is passed to the error
 * controller with a restart-app action.
 */
using System;
using BridaFen.MVP.Popups.Messages;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.Controllers.ErrorController;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.ErrorModule.Constants;
using ThriftMasterData;
using Zenject;

namespace BridaFen.Pulse.Domain.App.LCDControllers
{
	public class LoadAccountButton : InputBlockingButton
	{
		[Inject]
		LCDController _lcdController;

		[Inject]
		IPopupRequestService _popupRequestService;

		[Inject]
		IPopupService _popupService;

		[Inject]
		IErrorController _errorController;

		[Inject]
		ILoadingService _loadingService;

		protected override void OnClick()
		{
			// Subscribed before LoadAccount runs so a hide request raised during the load reaches
			// HideLoading; each callback removes it again, so repeated clicks don't stack handlers
			// once a load reports back.
			this._lcdController.OnHideLoading += this.HideLoading;
			this._lcdController.LoadAccount(OnLoadGameComplete, OnLoadGameError);
		}

		private void OnLoadGameComplete(bool success)
		{
			this._lcdController.OnHideLoading -= this.HideLoading;

			// A false result only detaches the handler; no popup is shown.
			if (success)
			{
				string title = "Load Successful";
				string body = "Please restart";
				PopupRequestModel toastPopupWithOkRequest = _popupRequestService.GetSimpleOKPopup("StandardPopup", title, body, new Action(_errorController.Restart));
				_popupService.Push(toastPopupWithOkRequest, BridaFen.Pulse.App.LoadingModule.LoadingType.TimeBasedSpinnerOverlay);
			}
		}

		private void OnLoadGameError(LCD.LCDError error)
		{
			this._lcdController.OnHideLoading -= this.HideLoading;

			// Any other error type only detaches the handler and shows nothing.
			if (error.errorType == LCD.LCDError.ErrorType.Disconnected || error.errorType == LCD.LCDError.ErrorType.UnsupportedDevice)
			{
				Errors errors = new Errors
				{
					Title = "Connection Error",
					Body = "Please restart"
				};
				this._errorController.ProcessError(errors, null, ErrorConstants.ErrorAction.RESTART_APP);
			}
		}
	}
}
