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
		[Fact]
		public void ANewPlayerGoesFromTheEntrySceneThroughLoginAndTheFirstDownloadToTheHomeScreenAndCompletesTheTutorialsFirstStep()
		{
			using (var server = TestGame.StartServer())
			{
				TestGame.Load();
				TestGame.NewDevice();
				Pulse.Host.Program.StartEntryScene();
				// A new account: pre-login and the master data done, the login scene offers a new game.
				Assert.True(TestGame.RunUntil(() => GameObject.Find("newGameButton") != null, 60));
				Assert.True(Pulse.Host.Program.Tap("LoginSceneController.OnStartNewGame"));
				// The tutorial takes the new player to the first download, which fetches the chosen assets.
				Assert.True(TestGame.RunUntil(() => UnityEngine.Object.FindObjectOfType<InitialDownloadSceneController>() != null && Pulse.Host.Program.Tap("MessagePopupController.OnButtonPressed(Minimal)"), 60));

				Assert.True(TestGame.RunUntil(() => UnityEngine.Object.FindObjectOfType<DialogPopupController>() != null, 60));
				Assert.NotNull(UnityEngine.Object.FindObjectOfType<HomeSceneController>());
				Assert.True(TestGame.RunUntil(() => UnityEngine.Object.FindObjectsOfType<Text>().Any(t => t.text.StartsWith("Welcome to the Frontier")), 60));
				// Dismissing the dialog completes the tutorial's first step on the server.
				Assert.True(Pulse.Host.Program.Tap("DialogPopupController.Close"));
				Assert.True(TestGame.RunUntil(() => TestGame.Gamer(server).TutorialSteps.Contains(1), 60));
			}
		}
	}
}
