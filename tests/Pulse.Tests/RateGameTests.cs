/*
 * Checks that RateUs on the rate-game controller sets the store URL built from the bundle id,
 * raises the popup-disabled event and turns the prompt off.
 */
using BridaFen.Pulse.App.Controllers.RateGame;
using BridaFen.Pulse.App.Services;
using UnityEngine;
using Xunit;

namespace Pulse.Tests
{
	public class RateGameTests
	{
		[Fact]
		public void RatingTheGameOpensTheStorePageAndStopsThePrompt()
		{
			using (var server = TestGame.SignedIn(out var container))
			{
				var rateGame = container.Resolve<IRateGameService>();
				rateGame.RateGamePopupEnabled = true;
				bool disabled = false;
				rateGame.OnRateGamePopupDisabled += () => disabled = true;
				var controller = new GameObject().AddComponent<RateGameController>();
				// Inject fills the controller's dependencies from the container, so RateUs can
				// reach the service.
				container.Inject(controller);

				controller.RateUs();
				Assert.Equal("market://details?id=" + AppConfig.BundleId, rateGame.RateGameUrl);
				Assert.True(disabled);
				Assert.False(rateGame.RateGamePopupEnabled);
			}
		}
	}
}
