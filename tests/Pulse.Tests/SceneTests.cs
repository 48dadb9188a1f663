using BridaFen.Pulse.App.Services;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Pulse.Tests
{
	// Leaving a screen and coming back to it (J5).
	public class SceneTests
	{
		[Fact]
		public void HomeCoveredByTheCollectionAndPoppedBackToIsInitializedAgainAndRefreshesTheGamer()
		{
			using (var server = TestGame.StartServer())
			{
				var navigation = TestGame.Load().Resolve<IScreenNavigationService>();
				TestGame.NewDevice();
				Pulse.Host.Program.StartEntryScene();
				// Each tap once, when its screen is up (RunUntil asks its condition once more at the end).
				bool TapWhen(System.Func<bool> ready, string tap)
				{
					bool tapped = false;
					return TestGame.RunUntil(() => tapped || (tapped = ready() && Pulse.Host.Program.Tap(tap)), 60);
				}
				System.Func<bool> settled(string scene) => () => navigation.CurrentScene == scene && !navigation.IsProcessingRequest;
				Assert.True(TapWhen(() => GameObject.Find("newGameButton") != null, "LoginSceneController.OnStartNewGame"));
				Assert.True(TapWhen(settled("InitialDownloadScene"), "MessagePopupController.OnButtonPressed(Minimal)"));
				Assert.True(TapWhen(() => System.Array.Exists(Object.FindObjectsOfType<Text>(), t => t.text.StartsWith("Welcome to the Frontier")), "DialogPopupController.Close"));
				foreach (string close in new[] { "DailyRewardPopupController.Close", "NewsPopupController.Close", "RewardCutinPopupController.Close" })
					Assert.True(TapWhen(() => true, close), close);
				Assert.True(TapWhen(settled("HomeScene"), "+PushCollectionSceneButton.OnClick"));

				// Closing the collection pops back to the home screen kept under it, deinitialized when the
				// collection covered it, which starts its gamer refresh again.
				string printed = TestGame.Printed(() =>
				{
					Assert.True(TapWhen(settled("CollectionScene"), "CollectionSceneController.Close"));
					Assert.True(TestGame.RunUntil(settled("HomeScene")));
					TestGame.RunUntil(() => false, 2);
				});
				Assert.Contains("[GameServer] POST /gamer/refresh", printed);
			}
		}
	}
}
