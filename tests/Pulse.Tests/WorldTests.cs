/*
 * Checks the world map, stage unlocking and a stage's run from start to completion against an
 * in-process game server. Each fact signs a gamer in through TestGame.SignedIn and resolves client
 * services from the returned container. Client calls answer through callbacks that fill locals,
 * and TestGame.RunUntil runs the game until such a local is set. Several facts write the server's
 * gamer record directly through TestGame.Gamer(server) to set a battle's outcome before the client
 * asks for results. TestGame.LogIn is called again before values held by the client are checked.
 */
using System.Linq;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.BankModule.Constants;
using BridaFen.Pulse.Domain.DeckModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Domain.StageModule;
using BridaFen.Pulse.Domain.StageModule.Constants;
using BridaFen.Pulse.Domain.StageModule.Services;
using Pulse.GameServer;
using Xunit;
using Zenject;

namespace Pulse.Tests
{
	// World map and stage selection, battle preparation and the stage's results and rewards.
	public class WorldTests
	{
		// Starts the stage as battle preparation does: the current deck's number is its index plus 1.
		static StageEventsResponse StartStage(DiContainer container, int stageId, out IErrors error)
		{
			// Decks are set up from the signed-in gamer first, so the current deck index read
			// below comes from that gamer's data.
			var decks = container.Resolve<IDeckService>();
			decks.SetupDecksFromGamer();
			StageEventsResponse response = null;
			IErrors failed = null;
			// Exactly one of the two callbacks is expected to fire, filling either the response or
			// the error; for example, a current deck index of 0 is sent as deck 1.
			container.Resolve<IStageService>().LoadStage<StageEventsResponse>(stageId, decks.GetCurrentDeckIndex() + 1, MasterDataBuilder.NormalDifficulty, false, 0, r => response = r, e => failed = e);
			// The wait's result is not asserted here, so each caller checks the returned response
			// or the error itself.
			TestGame.RunUntil(() => response != null || failed != null);
			error = failed;
			return response;
		}

		// Starts the first stage for a test that goes on past the start.
		static void StartFirstStage(DiContainer container)
		{
			IErrors error;
			// The response and the error are both discarded here.
			StartStage(container, (int)MasterDataBuilder.FirstStageId, out error);
		}

		// Completes the stage as the results screen does and waits for the answer.
		static void CompleteStage(IStageService stages)
		{
			StageCompleteResponse completed = null;
			stages.CompleteStage<StageCompleteResponse>(r => completed = r);
			// Asserting RunUntil's result makes a completion that never answers fail here rather
			// than leave completed null.
			Assert.True(TestGame.RunUntil(() => completed != null));
		}

		[Fact]
		public void TheWorldMapOpensOnTheFirstRegionWithOnlyItsFirstStageUnlocked()
		{
			using (var server = TestGame.SignedIn(out var container))
			{
				var map = container.Resolve<IWorldMapService>();
				// The world must be chosen before CurrentRegions is read; world 1 holds the single
				// region 11.
				map.CurrentWorld = 1;
				Assert.Equal(new long[] { 11 }, map.CurrentRegions.Select(r => r.RegionId));
				Assert.NotEqual(StageConstants.ProgressStatusType.LOCKED, map.CurrentRegions[0].Status);
				// With no difficulty saved for region 11, the first reachable difficulty is
				// normal.
				Assert.Equal(MasterDataBuilder.NormalDifficulty, map.GetSavedOrFurthestDifficulty(11));

				var stages = container.Resolve<IStageService>();
				// Region 11 has three stages on normal, and only the first one is open to a new
				// gamer.
				Assert.Equal(new[] { StageConstants.ProgressStatusType.UNLOCKED, StageConstants.ProgressStatusType.LOCKED, StageConstants.ProgressStatusType.LOCKED },
					stages.GetStagesForRegion(11, MasterDataBuilder.NormalDifficulty).Select(s => s.Status));
				Assert.Equal(MasterDataBuilder.FirstStageId, stages.FurthestUnlockedStage(11, MasterDataBuilder.NormalDifficulty).StageId);
				// The stage details: its energy cost and the boss of its last wave.
				Assert.Equal(5, stages.GetStageInfo(MasterDataBuilder.FirstStageId, MasterDataBuilder.NormalDifficulty).EnergyCost);
				Assert.Equal(1009, stages.GetLastLeaderIdForStage(MasterDataBuilder.FirstStageId, MasterDataBuilder.NormalDifficulty));
			}
		}

		[Fact]
		public void HardStagesStayLockedUntilTheRegionIsMasteredOnNormal()
		{
			using (var server = TestGame.SignedIn(out var container))
			{
				// Assert.All requires every stage of region 11 on hard to report LOCKED, the first
				// stage included.
				Assert.All(container.Resolve<IStageService>().GetStagesForRegion(11, MasterDataBuilder.HardDifficulty), s => Assert.Equal(StageConstants.ProgressStatusType.LOCKED, s.Status));
			}
		}

		[Fact]
		public void OnHardWithNoRegionMasteredNoRegionIsTheFurthestUnlocked()
		{
			using (var server = TestGame.SignedIn(out var container))
			{
				var map = container.Resolve<IWorldMapService>();
				map.CurrentWorld = 1;
				// Even region 11, the first region, does not count as the furthest unlocked one on
				// hard.
				map.CurrentDifficulty = MasterDataBuilder.HardDifficulty;
				Assert.False(map.IsCurrentFurthestUnlockedRegion(11));
			}
		}

		[Fact]
		public void BattlePreparationStartsTheStageWithTheCurrentDeckAndPaysItsEnergy()
		{
			using (var server = TestGame.SignedIn(out var container))
			{
				// Energy depends on the time it is read at, so it is read once before the start
				// and again with a fresh time afterwards.
				int now = (int)System.DateTimeOffset.UtcNow.ToUnixTimeSeconds();
				int energy = TestGame.Gamer(server).Energy(now);
				IErrors error;
				var response = StartStage(container, (int)MasterDataBuilder.FirstStageId, out error);
				Assert.Null(error);
				// A successful start returns two events in this order: START_STAGE, then BATTLE.
				Assert.Equal(new[] { StageConstants.StageEventType.START_STAGE, StageConstants.StageEventType.BATTLE }, response.StageEvents.Select(e => e.StageEventType));
				// The battle event opens on the first wave.
				Assert.Equal(1, ((StageEvent)response.StageEvents[1]).GetContents<BattleStageEvent>().WaveNum);
				// The drop equals the energy cost of 5 checked in the first fact, so 30 energy
				// before the start leaves 25.
				Assert.Equal(energy - 5, TestGame.Gamer(server).Energy((int)System.DateTimeOffset.UtcNow.ToUnixTimeSeconds()));
				// The server also records which stage is now in progress.
				Assert.Equal(MasterDataBuilder.FirstStageId, TestGame.Gamer(server).CurrentStageId);
			}
		}

		[Fact]
		public void AStageStartIsRefusedWhileTheStageIsLockedOrTheEnergyTooLow()
		{
			using (var server = TestGame.SignedIn(out var container))
			{
				IErrors error;
				// The second stage is still locked, so the start yields no response and error code
				// 1013003.
				Assert.Null(StartStage(container, (int)MasterDataBuilder.FirstStageId + 1, out error));
				Assert.Equal(1013003, error.ErrorCode);
				int now = (int)System.DateTimeOffset.UtcNow.ToUnixTimeSeconds();
				// Pushing EnergyRecoverAt 100 recovery periods ahead lowers the gamer's current
				// energy below the cost of 5, so the unlocked first stage is refused with 1013005.
				TestGame.Gamer(server).EnergyRecoverAt = now + 100 * MasterDataBuilder.EnergyRecoverRate;
				Assert.Null(StartStage(container, (int)MasterDataBuilder.FirstStageId, out error));
				Assert.Equal(1013005, error.ErrorCode);
			}
		}

		[Fact]
		public void AWonStageShowsItsRewardsAndCompletingItPaysThemAndUnlocksTheNextStage()
		{
			using (var server = TestGame.SignedIn(out var container))
			{
				long gold = TestGame.Gamer(server).Gold;
				StartFirstStage(container);
				// The battle, another job, is won in four rounds: two stars.
				TestGame.Gamer(server).StageState = GamerState.StageWon;
				TestGame.Gamer(server).StageRounds = 4;

				var stages = container.Resolve<IStageService>();
				StageEventsResponse refreshed = null;
				// RefreshStage reads the current stage's events again after the battle result, and
				// these now include the clear and the drop.
				stages.RefreshStage<StageEventsResponse>(r => refreshed = r);
				Assert.True(TestGame.RunUntil(() => refreshed != null));
				// Single requires exactly one CLEAR_STAGE event.
				var clear = ((StageEvent)refreshed.StageEvents.Single(e => e.StageEventType == StageConstants.StageEventType.CLEAR_STAGE)).GetContents<ClearStageEvent>();
				Assert.Equal(2, clear.Stars.Earned);
				Assert.Equal(400, clear.Gold.Amount);
				Assert.True(clear.ClearStageResult.StageFirstClear);
				// The region is not cleared, because its other two stages are still uncleared.
				Assert.False(clear.ClearStageResult.RegionCleared);
				// The stage's drop chance is certain: one card of its drop offer, which the drop phase shows.
				var drop = Assert.Single(((StageEvent)refreshed.StageEvents.Single(e => e.StageEventType == StageConstants.StageEventType.RANDOM_DROP_CUTIN)).GetContents<RandomDropCutinStageEvent>().RandomDrop);
				Assert.Equal(BankConstants.ProductType.CHARACTER, drop.ProductTypeEnum);

				CompleteStage(stages);
				// The client's gamer is reloaded, so gold, XP and statuses reflect the completion.
				TestGame.LogIn(container);
				var gamers = container.Resolve<IGamerService>();
				// Completion pays exactly the 400 gold that the clear event showed.
				Assert.Equal(gold + 400, gamers.GetCurrentGamer().Gold);
				Assert.Equal(200, gamers.GetGamerCharacterById(1001).Xp);
				// Clearing the first stage unlocks only the next one; the third stays locked.
				Assert.Equal(new[] { StageConstants.ProgressStatusType.CLEARED, StageConstants.ProgressStatusType.UNLOCKED, StageConstants.ProgressStatusType.LOCKED },
					stages.GetStagesForRegion(11, MasterDataBuilder.NormalDifficulty).Select(s => s.Status));
			}
		}

		[Fact]
		public void TheClearOfARegionsLastUnclearedStageShowsTheRegionClearedOnTheWorldMap()
		{
			using (var server = TestGame.SignedIn(out var container))
			{
				// The region's other two stages are marked cleared with 1 star on normal, which
				// leaves the first stage as its last uncleared one.
				foreach (long other in new[] { MasterDataBuilder.FirstStageId + 1, MasterDataBuilder.FirstStageId + 2 })
				{
					// Stars are keyed by the difficulty's string form.
					TestGame.Gamer(server).StageStars[other] = new System.Collections.Generic.Dictionary<string, long> { { MasterDataBuilder.NormalDifficulty.ToString(), 1 } };
					TestGame.Gamer(server).StageStatus[other] = GamerState.StatusCleared;
				}
				StartFirstStage(container);
				TestGame.Gamer(server).StageState = GamerState.StageWon;

				CompleteStage(container.Resolve<IStageService>());
				var map = container.Resolve<IWorldMapService>();
				map.CurrentWorld = 1;
				// Index 0 is region 11, the world's only region.
				Assert.Equal(StageConstants.ProgressStatusType.CLEARED, map.CurrentRegions[0].Status);
			}
		}

		[Fact]
		public void ARetreatedStagePaysTheDefeatShareAndStaysUncleared()
		{
			using (var server = TestGame.SignedIn(out var container))
			{
				var gamers = container.Resolve<IGamerService>();
				long gold = gamers.GetCurrentGamer().Gold;
				StartFirstStage(container);
				var stages = container.Resolve<IStageService>();
				StageEventsResponse retreated = null;
				// The stage is abandoned before any battle result is set.
				stages.RetreatStage<StageEventsResponse>(r => retreated = r);
				Assert.True(TestGame.RunUntil(() => retreated != null));
				// A retreat returns two events in this order: CHARACTER_CUTIN, then FAIL_STAGE.
				Assert.Equal(new[] { StageConstants.StageEventType.CHARACTER_CUTIN, StageConstants.StageEventType.FAIL_STAGE }, retreated.StageEvents.Select(e => e.StageEventType));
				// The battle reads the failure's result as it reads a clear's, with the defeat share's gold, which the gamer keeps.
				var failed = ((StageEvent)retreated.StageEvents.Last()).GetContents<ClearStageEvent>();
				Assert.False(failed.ClearStageResult.StageCleared);
				CompleteStage(stages);
				TestGame.LogIn(container);
				// The expected gain is whatever the fail event reported, not a fixed amount.
				Assert.Equal(gold + failed.Gold.Amount, gamers.GetCurrentGamer().Gold);
				// After a retreat, the statuses are the same as before the start.
				Assert.Equal(new[] { StageConstants.ProgressStatusType.UNLOCKED, StageConstants.ProgressStatusType.LOCKED, StageConstants.ProgressStatusType.LOCKED },
					stages.GetStagesForRegion(11, MasterDataBuilder.NormalDifficulty).Select(s => s.Status));
			}
		}

		[Fact]
		public void AWonStagePersuadesTheCharactersItsBattlesCapturedAndTheGamerHoldsThem()
		{
			using (var server = TestGame.SignedIn(out var container))
			{
				StartFirstStage(container);
				// The battle, another job, captured the first wave's card and won; an earlier capture raised its chance to certain.
				TestGame.Gamer(server).StageCaptured.Add(1006);
				TestGame.Gamer(server).Persuasion[1006] = 1.0;
				TestGame.Gamer(server).StageState = GamerState.StageWon;
				// Its results were told with no random drop, which could be the same card.
				TestGame.Gamer(server).StageDrops = new System.Collections.Generic.List<ThriftMasterData.GachaBucket>();
				StageCompleteResponse completed = null;
				// The service is called directly rather than through CompleteStage, because the
				// response's PersuadeCharacters is checked.
				container.Resolve<IStageService>().CompleteStage<StageCompleteResponse>(r => completed = r);
				Assert.True(TestGame.RunUntil(() => completed != null));
				// Exactly one captured character is persuaded, and it is added as a new character.
				var persuaded = Assert.Single(completed.PersuadeCharacters);
				Assert.Equal(1006, persuaded.CharacterId);
				Assert.Equal(ResultType.ADDED, persuaded.AddCharacterResult.CharacterResultType);
				// The server's own list of characters now holds 1006.
				Assert.Contains(1006L, TestGame.Gamer(server).Characters);
				// The progress the client keeps: the cleared stage is the highest, the last started one the same.
				Assert.Equal((int)MasterDataBuilder.FirstStageId, container.Resolve<IGamerService>().GetCurrentGamer().HighestStage);
				Assert.Equal((int)MasterDataBuilder.FirstStageId, container.Resolve<IGamerService>().GetGamerProgress().LastStartedStageId);
			}
		}

		[Fact]
		public void AStageLeftInItsResultIsCompletedWhenThePlayerStateIsRecovered()
		{
			using (var server = TestGame.SignedIn(out var container))
			{
				StartFirstStage(container);
				TestGame.Gamer(server).StageState = GamerState.StageWon;
				// Three rounds here earn 3 stars, while four rounds earned 2 stars in the reward
				// fact.
				TestGame.Gamer(server).StageRounds = 3;
				// Logging in again leaves the client with a stage whose result is still
				// unfinished.
				TestGame.LogIn(container);
				bool recovered = false;
				container.Resolve<IStageService>().RecoverPlayerState(() => recovered = true);
				Assert.True(TestGame.RunUntil(() => recovered));
				// A current stage id of 0 shows that recovery completed the stage and none is in
				// progress.
				Assert.Equal(0, TestGame.Gamer(server).CurrentStageId);
				Assert.Equal(3, TestGame.Gamer(server).StarsFor(MasterDataBuilder.FirstStageId, MasterDataBuilder.NormalDifficulty));
			}
		}
	}
}
