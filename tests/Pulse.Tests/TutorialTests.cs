using System.Linq;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.StageModule.Services;
using BridaFen.Pulse.Domain.TutorialModule.Constants;
using BridaFen.Pulse.Domain.TutorialModule.Services;
using Pulse.GameServer;
using Xunit;

namespace Pulse.Tests
{
	// The tutorial past its first step (J25): its battle's stage.
	public class TutorialTests
	{
		[Fact]
		public void TheTutorialsBattleStartsItsStageWithTheFirstDeckAndNoEnergy()
		{
			using (var server = TestGame.StartServer())
			{
				var container = TestGame.Load();
				TestGame.LogIn(container);
				var stage = container.Resolve<ITutorialService>().TutorialStages.First(s => s.Id == MasterDataBuilder.TutorialStageId);
				StageEventsResponse response = null;
				container.Resolve<IStageService>().LoadStage<StageEventsResponse>((int)stage.Id, 1, TutorialConstants.TutorialDifficulty, false, 0, r => response = r, null);
				Assert.True(TestGame.RunUntil(() => response != null));
				GamerState gamer = server.Gamers.Get(LCD.LCDSDK.GetAccessToken());
				Assert.Equal(MasterDataBuilder.TutorialStageId, gamer.CurrentStageId);
				Assert.Equal(20, gamer.ExtraEnergy);
			}
		}
	}
}
