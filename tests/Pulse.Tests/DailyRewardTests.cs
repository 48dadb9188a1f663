/*
 * Checks the daily bonus. A signed-in gamer is on day 1 and already holds that day's single reward
 * on top of a fresh GamerState's gold. Refreshes report the day change only once, and logging in
 * again grants nothing.
 */
using BridaFen.Pulse.Domain.DailyReward.Services;
using BridaFen.Pulse.Domain.GamerModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.Services;
using Xunit;

namespace Pulse.Tests
{
	public class DailyRewardTests
	{
		[Fact]
		public void TheFirstLoginOfTheDayGivesTheGamerTheFirstDaysReward()
		{
			using (var server = TestGame.SignedIn(out var container))
			{
				var dailyRewards = container.Resolve<IDailyRewardService>();
				var gamers = container.Resolve<IGamerService>();
				int day = gamers.GetCurrentGamerSub().DailyBonus[1].Day;
				Assert.Equal(1, day);
				IReward reward = Assert.Single(dailyRewards.GetDailyBonusRewardsByDay(day));
				// Comparing the reward product's quantity with starting gold plus the reward holds
				// only if the day-1 reward is gold.
				Assert.Equal(new Pulse.GameServer.GamerState().Gold + reward.Quantity, gamers.GetCurrentGamer().GetItemQuantity(reward.ProductId));
			}
		}

		[Fact]
		public void TheRefreshTellsTheDaysBonusOnceAndASecondLoginGivesNoMore()
		{
			using (var server = TestGame.SignedIn(out var container))
			{
				var gamer = TestGame.Gamer(server);
				long gold = gamer.Gold;
				var sync = container.Resolve<IGamerSyncService>();
				GamerRefreshResponse first = null, second = null;
				// Two refreshes in a row: the first reports a changed day with Days [1], and the
				// second reports no change.
				sync.Refresh<GamerRefreshResponse>(r => first = r, null);
				Assert.True(TestGame.RunUntil(() => first != null));
				sync.Refresh<GamerRefreshResponse>(r => second = r, null);
				Assert.True(TestGame.RunUntil(() => second != null));
				Assert.True(Assert.Single(first.DailyBonus.ClaimResults).HasDayChanged);
				Assert.Equal(new[] { 1 }, first.DailyBonus.ClaimResults[0].Days);
				Assert.False(Assert.Single(second.DailyBonus.ClaimResults).HasDayChanged);

				// Logging in again on the same container leaves gold and the bonus day unchanged.
				TestGame.LogIn(container);
				Assert.Equal(gold, gamer.Gold);
				Assert.Equal(1, container.Resolve<IGamerService>().GetCurrentGamerSub().DailyBonus[1].Day);
			}
		}
	}
}
