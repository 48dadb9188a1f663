/*
 * Button handlers for the rate-game prompt: one opens the rate URL through the service, the other
 * turns the rate-game popup off via RateGamePopupEnabled.
 */
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.Services;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.RateGame
{
    public class RateGameController : MonoBehaviour
    {
        [Inject]
        private IRateGameService _rateGameService;

        #region - Public functions - 

        public void RateUs()
        {
            _rateGameService.OpenRateGameUrl(true);
        }

        public void Decline()
        {
            _rateGameService.RateGamePopupEnabled = false;
        }
        #endregion
    }
}
