/*
 * Starts the Adjust SDK from this Unity component. StartAdjust adds the SDK component, then reads
 * the app token and a production flag from the injected repository and starts Adjust in the
 * matching environment. Zenject must fill the repository before StartAdjust is called.
 */
using UnityEngine;
using BridaFen.Common.Singleton;
using BridaFen.Pulse.Infrastructure.Services.Analytics;
using Zenject;
using BridaFen.Infrastructure.AdjustModule.Factories;

namespace BridaFen.Infrastructure.AdjustModule.Services
{
    public class AdjustService : MonoBehaviour
	{

        [Inject]
        IAdjustRepository _adjustRepository;

        public void StartAdjust()
		{
			// The component is added before Adjust.start runs, and each call to StartAdjust adds
			// another one.
			gameObject.AddComponent<com.adjust.sdk.Adjust> ();
            var adjustEnvironment = GetAdjustEnvironment();
            var adjustToken = _adjustRepository.GetAdjustToken();
			com.adjust.sdk.Adjust.start (new com.adjust.sdk.AdjustConfig (adjustToken, adjustEnvironment));
		}

        private com.adjust.sdk.AdjustEnvironment GetAdjustEnvironment ()
        {
            // A production build maps to the Production environment, and any other build maps to
            // Sandbox.
            var adjustEnvironment = _adjustRepository.GetIsProductionBuild() ? com.adjust.sdk.AdjustEnvironment.Production : com.adjust.sdk.AdjustEnvironment.Sandbox;
            return adjustEnvironment;
        }
	}
}
