using BridaFen.Pulse.App.Controllers.SceneControllers;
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
				// A new account: the login scene offers a new game, the tutorial takes the new player to the first
				// download and on to the home screen, whose dialog, dismissed, completes the tutorial's first step on the server.
				TestGame.NewPlayerStart();
				Assert.NotNull(UnityEngine.Object.FindObjectOfType<HomeSceneController>());
				Assert.True(TestGame.RunUntil(() => TestGame.Gamer(server).TutorialSteps.Contains(1), 60));
			}
		}
	}
}
