/*
 * Each test signs in a gamer against a local server, loads the gamer's decks into IDeckService
 * with SetupDecksFromGamer, then edits the current deck. The result is checked in the service, or
 * in the server's record after SaveDecks. SetupDecksFromGamer comes first in every test, because
 * GamerDecks and the current deck index come from it. The card ids are those of the server's
 * starting deck, which the last test shows reset to 1001, 1002 and 1003.
 */
using System;
using System.Linq;
using BridaFen.Pulse.Domain.DeckModule.Services;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.Services;
using Xunit;

namespace Pulse.Tests
{
	// Deck building: the deck service as the program binds it, syncing to the game server.
	public class DeckTests
	{
		[Fact]
		public void ADeckEditedInTheDeckServiceIsSyncedAndBecomesTheGamersDeck()
		{
			using (var server = TestGame.SignedIn(out var container))
			{
				var decks = container.Resolve<IDeckService>();
				decks.SetupDecksFromGamer();
				var deck = decks.GamerDecks[decks.GetCurrentDeckIndex()];
				// Removing 1003 and adding 1004 at position 2 must give a synced deck of 1001,
				// 1002 and 1004, with 1004 at index 2.
				deck.RemoveCharacter(1003);
				deck.AddCharacter(1004, 2);

				bool saved = false;
				// Errors are only printed, so a failed save appears as the RunUntil wait failing.
				decks.SaveDecks(() => saved = true, error => Console.WriteLine("syncDecks: " + error.Message));
				Assert.True(TestGame.RunUntil(() => saved));
				Assert.Equal(new long[] { 1001, 1002, 1004 }, TestGame.Gamer(server).Deck);
				Assert.Equal(1004, decks.CurrentDeck.GetCharacterAtIndex(2));
			}
		}

		[Fact]
		public void FillDeckFillsTheEmptySlotsOnlyWithCardsNotInTheDeck()
		{
			using (var server = TestGame.SignedIn(out var container))
			{
				var decks = container.Resolve<IDeckService>();
				decks.SetupDecksFromGamer();
				decks.GamerDecks[decks.GetCurrentDeckIndex()].RemoveCharacter(1002);

				// The filled deck must be full with no card twice, which the distinct count
				// checks, and must keep the cards it already held.
				decks.FillDeck(DeckConstants.AutoDeckOptions.Any, null);

				var deck = decks.GamerDecks[decks.GetCurrentDeckIndex()];
				Assert.True(deck.IsFull);
				Assert.Equal(deck.Characters.Count, deck.Characters.Distinct().Count());
				Assert.True(deck.HasCharacter(1001) && deck.HasCharacter(1003));
			}
		}

		[Fact]
		public void FillDeckTakesTheStrongestCardOfTheNextAffinityBeforeANeutralOne()
		{
			using (var server = TestGame.SignedIn(out var container))
			{
				var decks = container.Resolve<IDeckService>();
				decks.SetupDecksFromGamer();
				// No earth or water card is left out of the deck, so the earth option takes the
				// strongest fire card (Mira or Orin) before Dorian (neutral) and the weaker Ayla.
				decks.GamerDecks[decks.GetCurrentDeckIndex()].RemoveCharacter(1001);

				decks.FillDeck(DeckConstants.AutoDeckOptions.Earth, null);

				var deck = decks.GamerDecks[decks.GetCurrentDeckIndex()];
				Assert.True(deck.HasCharacter(1013) || deck.HasCharacter(1015));
			}
		}

		[Fact]
		public void ADeckIndexPastTheGamesDecksIsIgnored()
		{
			using (var server = TestGame.SignedIn(out var container))
			{
				var decks = container.Resolve<IDeckService>();
				decks.SetupDecksFromGamer();
				decks.SetCurrentDeckIndex(DeckConstants.MAX_NUMBER_OF_DECKS - 1, false);
				// An index equal to MAX_NUMBER_OF_DECKS is one past the last deck, so it is
				// ignored and MAX_NUMBER_OF_DECKS - 1 stays. The index is set back to 0 before the
				// assertion.
				decks.SetCurrentDeckIndex(DeckConstants.MAX_NUMBER_OF_DECKS, false);
				int index = decks.GetCurrentDeckIndex();
				decks.SetCurrentDeckIndex(0, false);
				Assert.Equal(DeckConstants.MAX_NUMBER_OF_DECKS - 1, index);
			}
		}

		[Fact]
		public void AStoredDeckIndexPastTheGamersDecksEditsTheLastDeck()
		{
			using (var server = TestGame.SignedIn(out var container))
			{
				var gamer = container.Resolve<IGamerService>().GetCurrentGamer();
				// Cutting the gamer to one deck leaves the index MAX_NUMBER_OF_DECKS - 1 past the
				// end. ClearDeck and ResetCurrentDeck must then act on deck 0, and the reset
				// restores 1001, 1002, 1003.
				gamer.Decks = gamer.Decks.Take(1).ToArray();
				var decks = container.Resolve<IDeckService>();
				decks.SetupDecksFromGamer();
				decks.SetCurrentDeckIndex(DeckConstants.MAX_NUMBER_OF_DECKS - 1, false);

				decks.ClearDeck();
				Assert.Empty(decks.GamerDecks[0].Characters);
				decks.ResetCurrentDeck();
				Assert.Equal(new long[] { 1001, 1002, 1003 }, decks.GamerDecks[0].Characters);
			}
		}
	}
}
