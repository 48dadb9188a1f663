/*
 * Starts the tutorial's battle stage through the stage service and checks that it cost no energy.
 * It also checks the phase dispatcher, which brings a listener that registers late up to date on
 * its own.
 */
using System.Linq;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Domain.StageModule.Services;
using BridaFen.Pulse.Domain.TutorialModule.Constants;
using BridaFen.Pulse.Domain.TutorialModule.Enums;
using BridaFen.Pulse.Domain.TutorialModule.Services;
using Pulse.GameServer;
using Xunit;

namespace Pulse.Tests
{
	// The tutorial past its first step: its battle's stage.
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
				// Deck number 1 and the tutorial difficulty are what the tutorial battle uses.
				container.Resolve<IStageService>().LoadStage<StageEventsResponse>((int)stage.Id, 1, TutorialConstants.TutorialDifficulty, false, 0, r => response = r, null);
				Assert.True(TestGame.RunUntil(() => response != null));
				Assert.Equal(MasterDataBuilder.TutorialStageId, TestGame.Gamer(server).CurrentStageId);
				// The tutorial stage must not take energy, so the count stays unchanged.
				Assert.Equal(energy, gamers.GetGamerCurrentEnergy());
			}
		}

		[Fact]
		public void AListenerJoiningAPhaseLateIsCaughtUpAloneWithoutRepeatingTheOthers()
		{
			using (var server = TestGame.StartServer())
			{
				var phases = TestGame.Load().Resolve<ITutorialBattlePhaseDispatchService>();
				int firstStarts = 0, lateStarts = 0, firstEnds = 0, lateEnds = 0;
				phases.RegisterForPhaseStart(TutorialBattlePhase.MULLIGAN, () => firstStarts++);
				phases.RegisterForPhaseEnd(TutorialBattlePhase.MULLIGAN, () => firstEnds++);
				phases.EnterPhase(TutorialBattlePhase.MULLIGAN);
				// This listener registers after the phase began, so it is called once right away
				// without calling the first listener again.
				phases.RegisterForPhaseStart(TutorialBattlePhase.MULLIGAN, () => lateStarts++);
				phases.ExitPhase(TutorialBattlePhase.MULLIGAN);
				phases.RegisterForPhaseEnd(TutorialBattlePhase.MULLIGAN, () => lateEnds++);

				// Every listener runs once: late starts and ends are caught up, and early ones are
				// not repeated.
				Assert.Equal((1, 1, 1, 1), (firstStarts, lateStarts, firstEnds, lateEnds));
			}
		}
	}
}
