using System.Linq;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.Services;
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
			using (var server = TestGame.SignedIn(out var container))
			{
				var gamers = container.Resolve<IGamerService>();
				int energy = gamers.GetGamerCurrentEnergy();
				var stage = container.Resolve<ITutorialService>().TutorialStages.First(s => s.Id == MasterDataBuilder.TutorialStageId);
				StageEventsResponse response = null;
				container.Resolve<IStageService>().LoadStage<StageEventsResponse>((int)stage.Id, 1, TutorialConstants.TutorialDifficulty, false, 0, r => response = r, null);
				Assert.True(TestGame.RunUntil(() => response != null));
				Assert.Equal(MasterDataBuilder.TutorialStageId, TestGame.Gamer(server).CurrentStageId);
				Assert.Equal(energy, gamers.GetGamerCurrentEnergy());
			}
		}
	}
}
