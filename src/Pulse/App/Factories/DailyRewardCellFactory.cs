/*
 * Creates a daily reward cell through the base factory, then sets its day, reward data, click
 * action and optional reward, which is null when not given.
 */
using System;
using BridaFen.Pulse.App.Controllers.DailyReward;
using BridaFen.Pulse.Domain.Models;
using Zenject;

namespace BridaFen.Pulse.App.Factories
{
	public class DailyRewardCellFactory : GameObjectFactory<DailyRewardCellController>
	{
		public DailyRewardCellController Create(int currentDay, IDailyBonusReward dailyReward, Action<IDailyBonusReward> onClickAction, IReward reward = null)
		{
			var cell = base.Create();
			cell.CurrentDay = currentDay;
			cell.DailyReward = dailyReward;
			cell.OnClickAction = onClickAction;
			cell.Reward = reward;
			return cell;
		}
	}
}
