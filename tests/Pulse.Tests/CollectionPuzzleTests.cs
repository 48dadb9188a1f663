/*
 * Reads the collection of the signed-in gamer from IGamerService and claims a puzzle line through
 * ICollectionService. The test then checks that the client moved the line from Claimable to
 * Claimed and that the server's gold grew by the gift.
 */
using System;
using System.Linq;
using BridaFen.Pulse.Domain.CollectionModule.Services;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.Services;
using Xunit;

namespace Pulse.Tests
{
	// Collection puzzle and checklist: the gamer's boards from login, and claiming a reward.
	public class CollectionPuzzleTests
	{
		[Fact]
		public void ACompletedPuzzleLineIsClaimedForItsReward()
		{
			using (var server = TestGame.SignedIn(out var container))
			{
				long gold = TestGame.Gamer(server).Gold;
				var gamers = container.Resolve<IGamerService>();
				Assert.Contains(1, gamers.GetGamerCollection().Puzzle[1].Claimable);

				CollectionClaimRewardResponse response = null;
				container.Resolve<ICollectionService>().ClaimPuzzleReward<CollectionClaimRewardResponse>(1, 1, r => response = r, error => Console.WriteLine("claimOne: " + error.Message));
				Assert.True(TestGame.RunUntil(() => response != null));
				// The claim returns a single gift of 300, and the server's gold rises by exactly
				// that.
				Assert.Equal(300, response.Gifts.Single().Quantity);
				Assert.Equal(gold + 300, TestGame.Gamer(server).Gold);
				var board = gamers.GetGamerCollection().Puzzle[1];
				Assert.DoesNotContain(1, board.Claimable);
				Assert.Contains(1, board.Claimed);
			}
		}

		[Fact]
		public void FeaturedBoardsComeFirstAndABoardWithSomeCardsIsPartlyChecked()
		{
			using (var server = TestGame.SignedIn(out var container))
			{
				var collection = container.Resolve<IGamerService>().GetGamerCollection();
				// SortedPuzzle puts board 2 ahead of board 1. Board 2 holds some cards, and board
				// 1's open line makes HasClaimablePuzzlePrizes true.
				Assert.Equal(new long[] { 2, 1 }, collection.SortedPuzzle.Select(p => p.PuzzleBoardId));
				Assert.Equal(GamerConstants.PuzzleCardsStatus.SOME_CARDS, collection.SortedPuzzle[0].PuzzleCardStatus);
				Assert.True(collection.HasClaimablePuzzlePrizes);
			}
		}
	}
}
