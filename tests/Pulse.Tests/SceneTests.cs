using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Repositories;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.GamerModule.Services;
using Xunit;

namespace Pulse.Tests
{
	// Leaving a screen and coming back to it.
	public class SceneTests
	{
		// The scene is up and no screen request is under way.
		static System.Func<bool> Settled(IScreenNavigationService navigation, string scene)
		{
			return () => navigation.CurrentScene == scene && !navigation.IsProcessingRequest;
		}

		[Fact]
		public void HomeCoveredByTheCollectionAndPoppedBackToIsInitializedAgainAndRefreshesTheGamer()
		{
			using (var server = TestGame.StartServer())
			{
				var container = TestGame.Load();
				var navigation = container.Resolve<IScreenNavigationService>();
				var loading = container.Resolve<ILoadingService>();
				TestGame.NewPlayerStart();
				// Each popup is closed once its spinner is gone, as the spinner's overlay holds the player's taps.
				foreach (string close in new[] { "DailyRewardPopupController.Close", "NewsPopupController.Close", "RewardCutinPopupController.Close" })
					Assert.True(TestGame.TapWhen(() => !loading.IsLoading, close), close);
				Assert.True(TestGame.TapWhen(Settled(navigation, "HomeScene"), "+PushCollectionSceneButton.OnClick"));

				// Closing the collection pops back to the home screen kept under it, deinitialized when the
				// collection covered it, which starts its gamer refresh again.
				bool refreshed = false;
				container.Resolve<IGamerSyncService>().GamerSyncUpdated += sync => refreshed = true;
				string printed = TestGame.Printed(() =>
				{
					Assert.True(TestGame.TapWhen(Settled(navigation, "CollectionScene"), "CollectionSceneController.Close"));
					Assert.True(TestGame.RunUntil(Settled(navigation, "HomeScene")));
					Assert.True(TestGame.RunUntil(() => refreshed));
				});
				Assert.Contains("[GameServer] POST /gamer/refresh", printed);
			}
		}

		[Fact]
		public void TurningLoadingOffClosesTheLoadingStillOpen()
		{
			using (var server = TestGame.StartServer())
			{
				var container = TestGame.Load();
				var loading = new LoadingRepository(container.Resolve<IPopupRequestService>());
				loading.StartLoading(LoadingType.FullScreen, null, null);
				Assert.True(loading.IsLoading);

				loading.SetLoadingActive(false);
				Assert.Equal(0, loading.LoadingCount);
			}
		}
	}
}
