/*
 * Drives the meta-game services from the app-wide container against the local server that
 * TestGame.SignedIn starts, disposing it at the end of each using block. Requests go through
 * TestGame.Answer, which expects the success callback, or TestGame.Refused, which expects the
 * error callback. Both step engine frames until one of the callbacks fires. Some tests read or
 * edit the server's own copy of the gamer through TestGame.Gamer, either to check results or to
 * force state the client cannot reach. The two Dragger tests need no server: they step frames
 * until the view's OnFinishMovement event fires.
 */
using System.Linq;
using BridaFen.Pulse.Domain.AchievementModule.Constants;
using BridaFen.Pulse.Domain.AchievementModule.Services;
using BridaFen.Pulse.Domain.BannerModule.Services;
using BridaFen.Pulse.Domain.ClassBoostModule.Constants;
using BridaFen.Pulse.Domain.ClassBoostModule.Services;
using BridaFen.Pulse.Domain.EventModule.Services;
using BridaFen.Pulse.Domain.GamerModule.Services;
using BridaFen.Pulse.Domain.GiftsModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.NewsModule.Services;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.PinboardModule.Enums;
using BridaFen.Pulse.Domain.PinboardModule.Services;
using BridaFen.Pulse.Domain.ResearchModule.Services;
using BridaFen.Pulse.Domain.Services;
using Pulse.GameServer;
using Xunit;

namespace Pulse.Tests
{
	// Research, events, class boosts and banners, gifts, news, achievements and the pin board, through the services the
	// program binds, against the game-server stand-in.
	public class MetaTests
	{
		[Fact]
		public void AResearchAssignedToACommanderCompletesAndOpensTheNextOne()
		{
			using (var server = TestGame.SignedIn(out var container))
			{
				var research = container.Resolve<IResearchService>();
				int energy = container.Resolve<IGamerService>().GetCurrentGamer().ExtraEnergy;

				// Research 11 is started on commander 1001. From then on it reads both as the
				// tree's research in progress and as that commander's assignment.
				TestGame.Answer<BaseResponse>((ok, fail) => research.StartResearch(11, 1001, ok, fail));
				Assert.Equal(11, research.GetResearchInProgress(MasterDataBuilder.ResearchTreeId));
				Assert.Equal(11, research.GetAssignedResearch(1001));
				// Stamina I takes a minute: its time is made to have passed.
				TestGame.Gamer(server).ResearchInProgress[11].CompleteAt = 0;

				var done = TestGame.Answer<ResearchCompleteResponse>((ok, fail) => research.CompleteResearch(11, ok, fail));
				Assert.Equal(11, done.ResearchId);
				Assert.True(research.IsResearchComplete(11));
				Assert.True(research.IsResearchUnlocked(12));
				// The energy was read before the research started, so this shows completion added
				// exactly 5.
				Assert.Equal(energy + 5, container.Resolve<IGamerService>().GetCurrentGamer().ExtraEnergy);
			}
		}

		[Fact]
		public void ALockedResearchOrAnUnfinishedOneIsRefused()
		{
			using (var server = TestGame.SignedIn(out var container))
			{
				var research = container.Resolve<IResearchService>();
				Assert.False(research.IsResearchUnlocked(12));
				// Research 12 opens only after 11 completes, so starting it now must be refused.
				TestGame.Refused<BaseResponse>((ok, fail) => research.StartResearch(12, 1001, ok, fail));

				TestGame.Answer<BaseResponse>((ok, fail) => research.StartResearch(11, 1001, ok, fail));
				// Nothing here moves CompleteAt into the past, so completing the research just
				// started is refused.
				TestGame.Refused<ResearchCompleteResponse>((ok, fail) => research.CompleteResearch(11, ok, fail));
			}
		}

		[Fact]
		public void AnActiveEventHalvesItsWorldsEnergyCostAndShowsItsBoostAndBanners()
		{
			using (var server = TestGame.SignedIn(out var container))
			{
				var events = container.Resolve<IEventService>();
				// With the event running, a base cost of 10 in the event's world comes back halved
				// as 5.
				Assert.Equal(5, events.GetEnergyCost(MasterDataBuilder.EventWorldId, 10));
				// The story world's event is over: its cost stays.
				Assert.Equal(10, events.GetEnergyCost(1, 10));
				// The event world's PVE class boost is looked up by world and game type.
				Assert.Equal(32, container.Resolve<IClassBoostService>().GetClassBoost(MasterDataBuilder.EventWorldId, ClassBoostConstants.GameType.PVE).Id);
				// The running tutorial pin board's banner and the dated banner still on show.
				Assert.Equal(new long[] { 21, 22, 24, 25 }, container.Resolve<IBannerService>().GetActiveBanners().Select(b => b.Id).Where(id => id > 20 && id < 30));
			}
		}

		[Fact]
		public void TheBannerCarouselStepsOnToTheNextBannerEachTime()
		{
			var dragger = new UnityEngine.GameObject("carousel").AddComponent<BridaFen.Pulse.Presentation.Views.Dragger>();
			int finished = 0;
			dragger.OnFinishMovement += () => finished++;

			dragger.MoveToLastDirection();
			// Each call ends with one OnFinishMovement. Waiting for the count keeps the second
			// move from starting while the first still runs.
			Assert.True(TestGame.RunUntil(() => finished == 1));
			dragger.MoveToLastDirection();
			Assert.True(TestGame.RunUntil(() => finished == 2));
			// Two steps leave x at 2 to two decimal places, so each step covers one unit.
			Assert.Equal(2f, dragger.Position.x, 2);
		}

		[Fact]
		public void ADraggerAxisThatStopsFirstStaysWhereItStopped()
		{
			var dragger = new UnityEngine.GameObject("dragger").AddComponent<BridaFen.Pulse.Presentation.Views.Dragger>();
			// Inertia on both axes, y carried twice as far as x, so x stops first.
			var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
			// These private fields are set by reflection, so renaming them in Dragger fails this
			// test at run time, not at compile time.
			dragger.GetType().GetField("acceleration", flags).SetValue(dragger, new UnityEngine.Vector2(14f, 14f));
			dragger.GetType().GetField("normalVelocity", flags).SetValue(dragger, new UnityEngine.Vector2(4f, 8f));
			int finished = 0;
			dragger.OnFinishMovement += () => finished++;

			dragger.MoveToLastDirection();
			// A single OnFinishMovement comes for both axes. x, stopped first, stays near 1 while
			// y goes on to about 2.
			Assert.True(TestGame.RunUntil(() => finished == 1));
			Assert.Equal(1f, dragger.Position.x, 1);
			Assert.Equal(2f, dragger.Position.y, 1);
		}

		[Fact]
		public void TheGiftBoxListsTheWelcomeGiftsAndClaimingOneAddsItsGems()
		{
			using (var server = TestGame.SignedIn(out var container))
			{
				var gifts = container.Resolve<IGiftsService>();
				var gamers = container.Resolve<IGamerService>();
				var list = TestGame.Answer<GiftListResponse>((ok, fail) => gifts.GetAll(ok, fail));
				Assert.Equal(2, list.Gifts.Length);
				// The gem count is taken before the claim so the rise can be checked exactly.
				long gems = gamers.GetCurrentGamer().Items[MasterDataBuilder.GemItemId].Quantity;

				var claim = TestGame.Answer<GiftClaimResponse>((ok, fail) => gifts.Claim(2, ok, fail));
				Assert.Equal(MasterDataBuilder.GemItemId, Assert.Single(claim.ClaimedGifts).ProductId);
				Assert.Equal(gems + MasterDataBuilder.GemsGiftQuantity, gamers.GetCurrentGamer().Items[MasterDataBuilder.GemItemId].Quantity);
				// After one claim, the list shows only the other welcome gift.
				Assert.Single(TestGame.Answer<GiftListResponse>((ok, fail) => gifts.GetAll(ok, fail)).Gifts);
				// A gift claims once: claimed again, it answers nothing claimed.
				Assert.Empty(TestGame.Answer<GiftClaimResponse>((ok, fail) => gifts.Claim(2, ok, fail)).ClaimedGifts);
			}
		}

		[Fact]
		public void TheLoginCountsTheGiftsAndClaimingAllEmptiesTheBoxOnce()
		{
			using (var server = TestGame.SignedIn(out var container))
			{
				var gifts = container.Resolve<IGiftsService>();
				Assert.Equal(2, container.Resolve<IGamerSyncService>().GetCurrentGamerSync().GiftCount);
				// Gold is read from the server's copy of the gamer, not the client's.
				long gold = TestGame.Gamer(server).Gold;

				// ClaimAll claims both welcome gifts in one request.
				Assert.Equal(2, TestGame.Answer<GiftClaimResponse>((ok, fail) => gifts.ClaimAll(ok, fail)).ClaimedGifts.Length);
				Assert.Equal(gold + MasterDataBuilder.GoldGiftQuantity, TestGame.Gamer(server).Gold);
				// The gift count on the client's sync data is updated by the claim without a new
				// login.
				Assert.Equal(0, container.Resolve<IGamerSyncService>().GetCurrentGamerSync().GiftCount);
				Assert.Empty(TestGame.Answer<GiftClaimResponse>((ok, fail) => gifts.ClaimAll(ok, fail)).ClaimedGifts);
			}
		}

		[Fact]
		public void ReadingTheNewsClearsTheUnreadCount()
		{
			using (var server = TestGame.SignedIn(out var container))
			{
				var gamers = container.Resolve<IGamerService>();
				// Only the listed news inside its time window counts.
				Assert.Equal(1, gamers.GetCurrentGamerSub().UnreadNewsCount);
				var news = Assert.Single(gamers.GetCurrentGamerSub().GamerNews);
				// MarkRead takes the news entry itself, as listed on the gamer.
				TestGame.Answer<BaseResponse>((ok, fail) => container.Resolve<INewsService>().MarkRead(news, ok, fail));
				Assert.Equal(0, gamers.GetCurrentGamerSub().UnreadNewsCount);
			}
		}

		[Fact]
		public void ACompletedAchievementIsClaimedForItsRewardAndAnOpenOneIsNot()
		{
			using (var server = TestGame.SignedIn(out var container))
			{
				var achievements = container.Resolve<IAchievementService>();
				var gamers = container.Resolve<IGamerService>();
				// The achievement statuses are read only after Checkup answers.
				TestGame.Answer<BaseResponse>((ok, fail) => achievements.Checkup(ok, fail));
				var slots = gamers.GetCurrentGamer().Achievements;
				Assert.Equal(AchievementConstants.AchievementStatus.COMPLETED, slots[1].StatType);
				Assert.Equal(AchievementConstants.AchievementStatus.OPEN, slots[2].StatType);
				long gems = gamers.GetCurrentGamer().Items[MasterDataBuilder.GemItemId].Quantity;

				// The claim is made by slot type, taken from the completed slot's model.
				var claim = TestGame.Answer<AchievementClaimResponse>((ok, fail) => achievements.Claim(gamers.GetCurrentGamer().Achievements[1].AchievementModel.SlotType, ok, fail));
				Assert.Equal(30, Assert.Single(claim.Claimed[1].Rewards).Quantity);
				Assert.Equal(gems + 30, gamers.GetCurrentGamer().Items[MasterDataBuilder.GemItemId].Quantity);
				Assert.Equal(AchievementConstants.AchievementStatus.CLAIMED, gamers.GetCurrentGamer().Achievements[1].StatType);
				// A claim for the MEDIUM type is refused.
				TestGame.Refused<AchievementClaimResponse>((ok, fail) => achievements.Claim(AchievementConstants.AchievementType.MEDIUM, ok, fail));
			}
		}

		[Fact]
		public void APinBoardIsClaimedPinByPinThenAsAWholeIntoTheGiftBox()
		{
			using (var server = TestGame.SignedIn(out var container))
			{
				var pinBoards = container.Resolve<IPinBoardService>();
				bool checkedUp = false;
				// PinBoardCheckup takes a plain callback and an error with a message, not the
				// response pattern Answer expects, so it is waited on directly.
				pinBoards.PinBoardCheckup(() => checkedUp = true, e => Assert.Fail(e.Message));
				Assert.True(TestGame.RunUntil(() => checkedUp));
				var board = pinBoards.GetActivePinBoard(PinBoardType.TUTORIAL);
				// The board claims only once its pins are claimed.
				TestGame.Answer<PinBoardClaimResponse>((ok, fail) => pinBoards.PinBoardClaim(board.Id, 0, ok, fail));
				TestGame.Refused<PinBoardClaimBoardResponse>((ok, fail) => pinBoards.PinBoardClaimBoard(board.Id, ok, fail));

				// Pins 1 to 8 follow pin 0, making nine pins before the board reads COMPLETED.
				for (int slot = 1; slot < 9; slot++)
				{
					// Each lambda captures its own copy of the slot number.
					int pin = slot;
					TestGame.Answer<PinBoardClaimResponse>((ok, fail) => pinBoards.PinBoardClaim(board.Id, pin, ok, fail));
				}
				Assert.Equal(PinBoardProgressStatus.COMPLETED, pinBoards.GetActivePinBoard(PinBoardType.TUTORIAL).StatType);
				var claim = TestGame.Answer<PinBoardClaimBoardResponse>((ok, fail) => pinBoards.PinBoardClaimBoard(board.Id, ok, fail));
				Assert.Equal(500, Assert.Single(claim.Gifts).Quantity);
				Assert.Null(pinBoards.GetActivePinBoard(PinBoardType.TUTORIAL));
				// The board's 500 reward goes to the gift box, not straight to the gamer. The box
				// now holds the two welcome gifts plus this one.
				Assert.Equal(3, TestGame.Answer<GiftListResponse>((ok, fail) => container.Resolve<IGiftsService>().GetAll(ok, fail)).Gifts.Length);
			}
		}
	}
}
