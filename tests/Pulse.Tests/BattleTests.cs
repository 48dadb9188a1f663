/*
 * Drives a PvE battle in the battle scene's container against the test server. StartBattle logs
 * in, opens the first stage, can add cards to the server's first deck, installs
 * BattleModuleInstaller and starts the battle. Pick sends one card choice and waits for the
 * server's answer. The tests cover the deal, a mulligan and a round of three picks, a refused
 * pick, and playing rounds until the wave falls and the stage moves on to its next wave.
 */
using System.Linq;
using BridaFen.Pulse.Domain.BattleModule.Constants;
using BridaFen.Pulse.Domain.BattleModule.Services;
using BridaFen.Pulse.Domain.DeckModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.StageModule;
using BridaFen.Pulse.Domain.StageModule.Constants;
using BridaFen.Pulse.Domain.StageModule.Services;
using Pulse.GameServer;
using UnityEngine;
using Xunit;

namespace Pulse.Tests
{
	public class BattleTests
	{
		// The first stage opened as battle preparation opens it, then its battle set up and started as
		// BattleController and IntroPhase do, in the battle scene's container; extra cards put in the
		// server's first deck after the stage opened fill the pile.
		static IBattleService StartBattle(GameServer.GameServer server, params long[] extraCards)
		{
			var container = TestGame.Load();
			TestGame.LogIn(container);
			var decks = container.Resolve<IDeckService>();
			decks.SetupDecksFromGamer();
			StageEventsResponse stage = null;
			// The service's deck index counts from 0 while the server numbers decks from 1, so
			// index 0 asks for deck "1".
			container.Resolve<IStageService>().LoadStage<StageEventsResponse>((int)MasterDataBuilder.FirstStageId, decks.GetCurrentDeckIndex() + 1, MasterDataBuilder.NormalDifficulty, false, 0, r => stage = r, null);
			Assert.True(TestGame.RunUntil(() => stage != null));
			var slots = (Newtonsoft.Json.Linq.JObject)TestGame.Gamer(server).Decks["1"]["slots"];
			foreach (long card in extraCards)
			{
				// Each extra card goes into a new slot keyed by the current slot count. A deck
				// with slots "0" to "4" gets "5", "6" and "7" for three extra cards.
				slots[slots.Count.ToString()] = new Newtonsoft.Json.Linq.JObject { ["id"] = card };
			}

			var scene = TestGame.InstallScene(container, new GameObject("BattleScene").AddComponent<BattleModuleInstaller>());
			var battles = scene.Resolve<IBattleService>();
			Assert.True(battles.SetupBattleWithType(BattleConstants.BattleType.PVE));
			bool started = false;
			battles.StartBattle(() => started = true, null);
			Assert.True(TestGame.RunUntil(() => started));
			return battles;
		}

		// Picks a card as PlayerSelectionPhase does; returns the error, if any.
		static IErrors Pick(IBattleService battles, int battleCharacterId, bool skill)
		{
			bool done = false;
			IErrors error = null;
			// The selection is recorded locally before it is sent, in the same order the phase
			// uses.
			battles.AddPlayerSelection(battleCharacterId, skill);
			// Both callbacks end the wait, so a refused pick returns its error instead of hanging.
			battles.SendPlayerSelection(battleCharacterId, skill, battles.GetCurrentTurn(), () => done = true, e => { error = e; done = true; });
			Assert.True(TestGame.RunUntil(() => done));
			return error;
		}

		[Fact]
		public void ABattleDealsTheDeckTakesAMulliganAndResolvesARoundFromThreePicks()
		{
			using (var server = TestGame.StartServer())
			{
				IBattleService battles = StartBattle(server, 1004, 1005, 1013);
				int[] hand = battles.GetCurrentTeamWithTeamType(BattleConstants.Team.Player).Deck.HandCards;
				// With the three extra cards the player's hand is dealt ids 1 to 5.
				Assert.Equal(new[] { 1, 2, 3, 4, 5 }, hand);

				bool mulliganed = false;
				// Only hand[1], id 2, goes back in the mulligan. The picks below then use 1, 6 and
				// 3 and leave out 2.
				battles.DoMulligan(new[] { hand[1] }, () => mulliganed = true, null);
				Assert.True(TestGame.RunUntil(() => mulliganed));

				battles.AddNextBattleRound();
				foreach (int card in new[] { 1, 6, 3 })
				{
					Assert.Null(Pick(battles, card, false));
				}
				Assert.True(battles.IsRoundResultAvailable());
				// Three accepted picks move the opponent's action index to 3.
				Assert.Equal(3, battles.GetOpponentActionIndex());
				Assert.NotEmpty(battles.GetCurrentRoundActions());
				Assert.Contains(battles.GetCurrentTeamWithTeamType(BattleConstants.Team.Enemy).BattleCharacters.Values, c => c.Hp < c.MaxHp);
			}
		}

		[Fact]
		public void APickTheServerRefusesReachesTheErrorCallbackAndRecordsNoOpponentMove()
		{
			using (var server = TestGame.StartServer())
			{
				IBattleService battles = StartBattle(server);
				battles.AddNextBattleRound();

				// Using a skill with card 1 in the first round is refused by the server.
				Assert.NotNull(Pick(battles, 1, true));
				// After the refusal the index stays at 0 and no round result exists.
				Assert.Equal(0, battles.GetOpponentActionIndex());
				Assert.False(battles.IsRoundResultAvailable());
			}
		}

		[Fact]
		public void RoundsRunUntilTheWaveFallsAndTheStageGoesOnToItsNextWave()
		{
			using (var server = TestGame.StartServer())
			{
				IBattleService battles = StartBattle(server);
				// At most 30 rounds are played, so a battle that never ends fails the assertion
				// below instead of looping forever. Within a round, the first available hand card
				// is picked until the server gives the round's result.
				for (int round = 0; round < 30 && !battles.IsBattleFinished(); round++)
				{
					battles.AddNextBattleRound();
					while (!battles.IsRoundResultAvailable())
					{
						var team = battles.GetCurrentTeamWithTeamType(BattleConstants.Team.Player);
						Assert.Null(Pick(battles, team.AvailableHandCards.First(), false));
					}
				}
				Assert.True(battles.IsBattleFinished());
				// The stage's run is still in battle, on its next wave.
				Assert.False(battles.DidBattleEnd());

				StageEventsResponse refreshed = null;
				battles.RefreshBattle<StageEventsResponse>(r => refreshed = r, null);
				Assert.True(TestGame.RunUntil(() => refreshed != null));
				var wave = Assert.Single(refreshed.StageEvents);
				Assert.Equal(StageConstants.StageEventType.BATTLE, wave.StageEventType);
				// The refreshed stage holds one battle event, for wave 2.
				Assert.Equal(2, wave.GetContents<BattleStageEvent>().WaveNum);
			}
		}
	}
}
