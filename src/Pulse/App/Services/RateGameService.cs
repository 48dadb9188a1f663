/*
 * Thin service over IRateGameRepository: every property and method forwards to the repository. The
 * repository's popup-disabled event is re-raised as this service's own OnRateGamePopupDisabled.
 */
using System;
using BridaFen.Pulse.App.Repositories;

namespace BridaFen.Pulse.App.Services
{
    /// <inheritdoc cref="IRateGameService" />
    public class RateGameService : IRateGameService
    {
        private IRateGameRepository _rateGameRepository;
        public event RateGamePopupDisabledHandler OnRateGamePopupDisabled;

        /// <summary>
        /// Rate Game Service
        /// </summary>
        /// <param name="rateGameRepository">Rate Game repo</param>
        public RateGameService(IRateGameRepository rateGameRepository)
        {
            _rateGameRepository = rateGameRepository;
            // The event is relayed through a lambda so subscribers attach to the service rather
            // than to the repository; the ?. skips the call when nobody listens.
            _rateGameRepository.OnRateGamePopupDisabled += () => OnRateGamePopupDisabled?.Invoke();
        }

        public string RateGameUrl => _rateGameRepository.RateGameUrl;

        public bool RateGamePopupEnabled
        {
            get => _rateGameRepository.RateGamePopupEnabled;
            set => _rateGameRepository.RateGamePopupEnabled = value;
        }

        public void OpenRateGamePopup(Action onClose = null)
        {
            _rateGameRepository.OpenRateGamePopup(onClose);
        }
        
        public void OpenRateGameUrl(bool disablePopup = true)
        {
            _rateGameRepository.OpenRateGameUrl();
            
            // With the default of true, opening the rating link also turns the popup off through
            // the repository setter.
            if (disablePopup)
            {
                RateGamePopupEnabled = false;
            }
        }

        public void OpenRateGamePopupOnNextScene()
        {
            _rateGameRepository.OpenRateGamePopupOnNextScene();
        }
    }
}
