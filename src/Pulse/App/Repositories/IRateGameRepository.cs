/*
 * Declares the rate game prompt: an enabled flag with a disabled event, a URL, and calls that open
 * the popup now, on the next scene, or the URL.
 */
using System;

namespace BridaFen.Pulse.App.Repositories
{
    public interface IRateGameRepository
    {
        event RateGamePopupDisabledHandler OnRateGamePopupDisabled;

        string RateGameUrl { get; }

        bool RateGamePopupEnabled { get; set; }

        void OpenRateGamePopup(Action onClose = null);
        void OpenRateGameUrl();
        void OpenRateGamePopupOnNextScene();
    }
}
