/*
 * Drives the PvP service of a signed-in test game against a second player who posts straight to
 * the test server. The Screen handler records each callback, and the tests poll it with
 * TestGame.RunUntil until the awaited one has arrived. To get a match, the rival posts its start
 * and connection-ready before the gamer starts, so the rival is already waiting when the gamer's
 * search begins. The last test skips the server and calls the repository's turn check directly.
 */
using BridaFen.Chat.Domain.Models;
using BridaFen.Pulse.Domain.BattleModule.Constants;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Requests;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.PvpModule;
using BridaFen.Pulse.Domain.PvpModule.Constants;
using BridaFen.Pulse.Domain.PvpModule.Repositories;
using BridaFen.Pulse.Domain.PvpModule.Services;
using BridaFen.Pulse.Domain.Services;
using Xunit;

namespace Pulse.Tests
{
	public class PvpTests
	{
		// What the battle-prep and battle screens hear from the PvP service.
		class Screen : IPvpEventHandler
		{
			/// <summary>
			/// These stay null until the service calls the matching callback, and that change is
			/// what the tests wait on.
			/// </summary>
			public IPvpBattleSession Matched, Skirmish;
			public IPvpBattleSessionLong Ended;
			public bool Canceled;
			/// <summary>
			/// The error is recorded so that a failed start also ends the wait in MatchedWith,
			/// instead of running until the wait gives up.
			/// </summary>
			public IErrors Error;

			public void OnMatchingSuccess(IPvpBattleSession session) { Matched = session; }
			public void OnMatchingCancel() { Canceled = true; }
			public void OnStartSkirmishSuccess(IPvpBattleSession session) { Skirmish = session; }
			public void OnMulliganSuccess(IPvpBattleSession session) { }
			public void OnRoundReadySuccess(IPvpBattleSession session) { }
			public void OnSelectCardSuccess(IPvpBattleSessionLong session) { }
			public void OnEndGame(IPvpBattleSessionLong session) { Ended = session; }
			public void OnAbandon(IPvpBattleSession session) { }
			public void OnTimeout() { }
			public void OnError(IErrors error) { Error = error; }
			public void SendChatMessage(string message, bool filterProfanity, ChatMessageExtraData data) { }
		}

		// The gamer starts a match of the battle type while the rival already waits for one.
		static Screen MatchedWith(OtherPlayer rival, IPvpService pvp, BattleConstants.BattleType type, int seasonId)
		{
			// The rival's start uses the same battle type, season and last argument 0 as the
			// gamer's Start below, so both searches agree.
			rival.Post("/pvp/start", new PvpStartRequest((int)type, seasonId, 0));
			rival.Post("/pvp/connectionReady", null);
			var screen = new Screen();
			// The handler is set before Start so that callbacks fired while matching reach this
			// screen.
			pvp.SetPvpEventHandler(screen);
			pvp.Start(type, seasonId, 0);
			// An error also ends the wait, so a caller that reads Matched finds it null after a
			// failed start.
			Assert.True(TestGame.RunUntil(() => screen.Matched != null || screen.Error != null));
			return screen;
		}

		[Fact]
		public void TheGamerIsMatchedWithAWaitingPlayerStartsASkirmishAndFindsThemAmongRecentOpponents()
		{
			using (var server = TestGame.SignedIn(out var container))
			{
				TestGame.WithPubnub(() =>
				{
					var rival = new OtherPlayer(server, "pvp-rival");
					var pvp = container.Resolve<IPvpService>();
					Screen screen = MatchedWith(rival, pvp, BattleConstants.BattleType.PVP_UNRANKED, 0);
					long me = container.Resolve<IGamerService>().GetCurrentGamer().Id;
					// Asking for the enemy channel with the gamer's own id must give the other
					// side, which is the rival.
					Assert.Equal(rival.Id, screen.Matched.PvpSession.GetEnemyChannel(me).GamerId);
					Assert.Equal(PvpConstants.PvpState.GAME_READY, pvp.GetCurrentPvpState());

					// Starting the skirmish moves the state from GAME_READY to MULLIGAN_START and
					// sets the session's skirmish count to 1.
					pvp.StartSkirmish<BaseResponse>();
					Assert.True(TestGame.RunUntil(() => screen.Skirmish != null));
					Assert.Equal(PvpConstants.PvpState.MULLIGAN_START, pvp.GetCurrentPvpState());
					Assert.Equal(1, pvp.GetCurrentPvpSession().Skirmish);
					// The battle takes the skirmish's own id and both teams from the stream's message.
					var skirmish = (BridaFen.Pulse.Domain.BattleModule.IGamerBattleSession)screen.Skirmish;
					// The session handed to OnStartSkirmishSuccess is also the battle session that
					// the cast reads.
					Assert.StartsWith("pvp-", skirmish.Id);
					Assert.Equal(2, skirmish.BattleTeams.Count);

					PvpOpponentListResponse opponents = null;
					pvp.GetOpponentList<PvpOpponentListResponse>(r => opponents = r);
					Assert.True(TestGame.RunUntil(() => opponents != null));
					// Assert.Single requires exactly one recent opponent, so a match counted twice
					// fails here.
					Assert.Equal(rival.Id, Assert.Single(opponents.RecentOpponents).GamerId);
				});
			}
		}

		[Fact]
		public void TheRefreshShowsTheGamersOpenSeasonInItsFirstTier()
		{
			using (var server = TestGame.SignedIn(out var container))
			{
				var pvp = container.Resolve<IPvpService>();
				PvpRefreshResponse refreshed = null;
				pvp.Refresh<PvpRefreshResponse>(r => refreshed = r);
				Assert.True(TestGame.RunUntil(() => refreshed != null));
				Assert.False(refreshed.IsSeasonEnd);
				var season = container.Resolve<IGamerService>().GetCurrentGamer().CurrentPvp;
				// A fresh season's points fall in the first tier, named "Bronze".
				Assert.Equal("Bronze", pvp.GetTierForPoints(season.Point).Name);
				// No match has been played yet, so the remaining battles equal the required
				// number.
				Assert.Equal(Pulse.GameServer.MasterDataBuilder.PvpRequiredMatches, season.RemaningBattles);
			}
		}

		[Fact]
		public void OnceTheSeasonIsOverTheRefreshAnswersItsResultAndStartsTheNext()
		{
			// A first season that ends in an hour, with the next one after it in the master data.
			Pulse.GameServer.MasterDataBuilder.PvpSeasonSeconds = 3600;
			try
			{
				using (var server = TestGame.SignedIn(out var container))
				{
					// The gamer logged in during the first season, which is over now.
					Pulse.GameServer.MasterDataBuilder.PvpSeasonEnd = (int)System.DateTimeOffset.UtcNow.ToUnixTimeSeconds();
					var pvp = container.Resolve<IPvpService>();
					PvpRefreshResponse refreshed = null;
					pvp.Refresh<PvpRefreshResponse>(r => refreshed = r);
					Assert.True(TestGame.RunUntil(() => refreshed != null));
					Assert.True(refreshed.IsSeasonEnd);
					// The next season's id, PvpSeasonId + 1, must now be among the gamer's
					// seasons.
					Assert.Contains(container.Resolve<IGamerService>().GetCurrentGamer().PvpSeason.Keys, id => id == Pulse.GameServer.MasterDataBuilder.PvpSeasonId + 1);
				}
			}
			finally
			{
				Pulse.GameServer.MasterDataBuilder.PvpSeasonSeconds = 0;
			}
		}

		[Fact]
		public void AForfeitEndsTheMatchAsALossThatTheNextRefreshCounts()
		{
			using (var server = TestGame.SignedIn(out var container))
			{
				TestGame.WithPubnub(() =>
				{
					var rival = new OtherPlayer(server, "pvp-forfeit-rival");
					var pvp = container.Resolve<IPvpService>();
					Screen screen = MatchedWith(rival, pvp, BattleConstants.BattleType.PVP_RANKED, 1);
					Assert.NotNull(screen.Matched);

					// A forfeit by the gamer must reach OnEndGame with the rival as winner.
					pvp.Forfeit<BaseResponse>();
					Assert.True(TestGame.RunUntil(() => screen.Ended != null));
					var gamers = container.Resolve<IGamerService>();
					Assert.False(screen.Ended.PvpEndResult.GetGamerWinResult(gamers.GetCurrentGamer().Id));
					Assert.True(screen.Ended.PvpEndResult.GetGamerWinResult(rival.Id));

					PvpRefreshResponse refreshed = null;
					pvp.Refresh<PvpRefreshResponse>(r => refreshed = r);
					Assert.True(TestGame.RunUntil(() => refreshed != null));
					// The forfeited ranked match counts as played: for example, if 10 are
					// required, 9 remain.
					Assert.Equal(Pulse.GameServer.MasterDataBuilder.PvpRequiredMatches - 1, gamers.GetCurrentGamer().CurrentPvp.RemaningBattles);
				});
			}
		}

		[Fact]
		public void CancelingWhileNoOneIsWaitingEndsTheSearch()
		{
			using (var server = TestGame.SignedIn(out var container))
			{
				TestGame.WithPubnub(() =>
				{
					var pvp = container.Resolve<IPvpService>();
					var screen = new Screen();
					pvp.SetPvpEventHandler(screen);
					// No rival is waiting, so the search stops at CONNECTED instead of matching.
					pvp.Start(BattleConstants.BattleType.PVP_RANKED, 1, 0);
					Assert.True(TestGame.RunUntil(() => pvp.GetCurrentPvpState() == PvpConstants.PvpState.CONNECTED));

					// Cancel must call OnMatchingCancel and leave the state DISCONNECTED without a
					// match.
					pvp.Cancel<BaseResponse>();
					Assert.True(TestGame.RunUntil(() => screen.Canceled));
					Assert.Equal(PvpConstants.PvpState.DISCONNECTED, pvp.GetCurrentPvpState());
					Assert.Null(screen.Matched);
				});
			}
		}

		[Fact]
		public void AStaleOrRepeatedTurnIsDroppedButANewMatchsFirstTurnIsTaken()
		{
			var container = TestGame.Load();
			var pvp = (PvpRepository)container.Resolve<IPvpRepository>();
			GamePubnub.Stop();

			// SetCurrentPvpSession takes a session only if its turn is newer than the current one.
			// Turn 5 is taken, while a repeated 5 and an older 4 are refused. INITIAL_TURN_INDEX
			// is taken even though it is lower, because it starts a new match.
			Assert.True(pvp.SetCurrentPvpSession(new PvpSession { Turn = 5 }));
			Assert.False(pvp.SetCurrentPvpSession(new PvpSession { Turn = 5 }));
			Assert.False(pvp.SetCurrentPvpSession(new PvpSession { Turn = 4 }));
			Assert.True(pvp.SetCurrentPvpSession(new PvpSession { Turn = PvpConstants.INITIAL_TURN_INDEX }));
			Assert.Equal(PvpConstants.INITIAL_TURN_INDEX, pvp.GetCurrentPvpSession().Turn);
		}
	}
}
