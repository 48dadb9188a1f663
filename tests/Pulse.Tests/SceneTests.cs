using BridaFen.Pulse.App.Services;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Pulse.Tests
{
	// Leaving a screen and coming back to it (J5, J20).
	public class SceneTests
	{
		[Fact]
		public void HomeCoveredByTheWorldAndPoppedBackToIsInitializedAgainAndRefreshesTheGamer()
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
				Assert.True(TapWhen(settled("HomeScene"), "+PushWorldSceneButton.OnClick"));
				Assert.True(TapWhen(settled("WorldScene"), "WorldSceneController.GoToSpecialCampaign"));

				// The special campaigns list has nothing to list; its OK pops back to the home screen kept under the world,
				// deinitialized when the world covered it, which starts its gamer refresh again.
				string printed = TestGame.Printed(() =>
				{
					Assert.True(TapWhen(() => true, "MessagePopupController.OnButtonPressed(OK)"));
					Assert.True(TestGame.RunUntil(settled("HomeScene")));
					TestGame.RunUntil(() => false, 2);
				});
				Assert.Contains("[GameServer] POST /gamer/refresh", printed);
			}
		}
	}
}
