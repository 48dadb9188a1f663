/*
 * Declares the rate-game popup and URL calls. The event uses the RateGamePopupDisabledHandler
 * declared in this namespace, and the disablePopup flag of OpenRateGameUrl defaults to true.
 */
using System;

namespace BridaFen.Pulse.App.Services
{
    public delegate void RateGamePopupDisabledHandler();

    public interface IRateGameService
    {
        event RateGamePopupDisabledHandler OnRateGamePopupDisabled;

        string RateGameUrl { get; }

        bool RateGamePopupEnabled { get; set; }

        void OpenRateGamePopup(Action onClose = null);

        void OpenRateGameUrl(bool disablePopup = true);

        void OpenRateGamePopupOnNextScene();
    }
}
