/*
 * Starts linking the LCD account from a click. While the link runs, the button's HideLoading is
 * subscribed to LCDController.OnHideLoading, which makes LCDController route overlay hiding here
 * instead of to its loading service. Both the completion and the error callback remove that
 * subscription again. HTTP and NETWORK errors raise a connection error whose action restarts the
 * app, and other error types are dropped once the subscription is removed.
 */
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.Controllers.ErrorController;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.ErrorModule.Constants;
using BridaFen.Pulse.Domain.ErrorModule.Services;
using LCD;
using ThriftMasterData;
using Zenject;

namespace BridaFen.Pulse.Domain.App.LCDControllers
{
    public class LinkAccountButton : InputBlockingButton
    {
        [Inject] private LCDController _lcdController = null;
        [Inject] private IPopupRequestService _popupRequestService = null;
        [Inject] private IPopupService _popupService = null;
        [Inject] private IErrorController _errorController = null;
        [Inject] private ILoadingService _loadingService;

        public LinkAccountButton() {}

        protected override void OnClick()
        {
            // Subscribed before the SDK call so that any overlay hide during linking reaches this
            // button.
            _lcdController.OnHideLoading += HideLoading;
            _lcdController.LinkAccount( OnLinkGameComplete, OnLoadGameError );
        }

        /// <summary>
        /// The success flag is not used; completion only ends the subscription.
        /// </summary>
        private void OnLinkGameComplete( bool success ) {
            _lcdController.OnHideLoading -= HideLoading;
        }

        private void OnLoadGameError( LCDError error ) {
            _lcdController.OnHideLoading -= HideLoading;
            LCDError.ErrorType errorType = error.errorType;

            // Only connectivity-type errors get a dialog, built here with a fixed title and body
            // rather than taken from the SDK error.
            if( errorType == LCDError.ErrorType.HTTP 
                || errorType == LCDError.ErrorType.NETWORK ){

                Errors networkError = new Errors();
                networkError.Title = "Connection Error";
                networkError.Body = "Please restart";
                _errorController.ProcessError(networkError, null, ErrorConstants.ErrorAction.RESTART_APP);

            }
        }
    }
}
