using BridaFen.Pulse.Domain.DailyReward.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Services;
using Xunit;

namespace Pulse.Tests
{
	public class DailyRewardTests
	{
		[Fact]
		public void TheFirstLoginOfTheDayGivesTheGamerTheFirstDaysReward()
		{
			using (var server = TestGame.StartServer())
			{
				var container = TestGame.Load();
				TestGame.LogIn(container);
				var dailyRewards = container.Resolve<IDailyRewardService>();
				var gamers = container.Resolve<IGamerService>();
				int day = gamers.GetCurrentGamerSub().DailyBonus[1].Day;
				Assert.Equal(1, day);
				Assert.Equal(7, dailyRewards.GetLastBonusRewardDay());
				IReward reward = Assert.Single(dailyRewards.GetDailyBonusRewardsByDay(day));
				Assert.Equal(new Pulse.GameServer.GamerState().Gold + reward.Quantity, gamers.GetCurrentGamer().GetItemQuantity(reward.ProductId));
			}
		}
	}
}
