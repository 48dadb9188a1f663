using System;
using System.Linq;
using BridaFen.Pulse.App.Controllers.PopupControllers.Dialog;
using BridaFen.Pulse.App.Controllers.SceneControllers;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Pulse.Tests
{
	public class StartTests
	{
		// Steps frames for at most a minute: the start waits on the server, the splash and the loading overlays.
		static bool RunLong(Func<bool> condition)
		{
			var deadline = DateTime.UtcNow.AddSeconds(60);
			while (!condition() && DateTime.UtcNow < deadline)
			{
				TestGame.RunUntil(condition);
			}
			return condition();
		}

		[Fact]
		public void ANewPlayerGoesFromTheEntrySceneThroughLoginToTheHomeScreenAndCompletesTheTutorialsFirstStep()
		{
			using (var server = TestGame.StartServer())
			{
				TestGame.Load();
				try
				{
					Pulse.Host.Program.StartEntryScene();
					// A new account: pre-login and the master data done, the login scene offers a new game.
					Assert.True(RunLong(() => GameObject.Find("newGameButton") != null));
					Assert.True(Pulse.Host.Program.Tap("LoginSceneController.OnStartNewGame"));

					Assert.True(RunLong(() => UnityEngine.Object.FindObjectOfType<DialogPopupController>() != null));
					Assert.NotNull(UnityEngine.Object.FindObjectOfType<HomeSceneController>());
					Assert.True(RunLong(() => UnityEngine.Object.FindObjectsOfType<Text>().Any(t => t.text.StartsWith("Welcome to the Frontier"))));
					// Dismissing the dialog completes the tutorial's first step on the server.
					Assert.True(Pulse.Host.Program.Tap("DialogPopupController.Close"));
					Assert.True(RunLong(() => server.Gamers.Get(LCD.LCDSDK.GetAccessToken()).TutorialSteps.Contains(1)));
				}
				finally
				{
					// The game's scenes leave with the engine; the next test loads the app-wide container again.
					EngineLoop.Reset();
				}
			}
		}
	}
}
