/*
 * Holds a gacha and its reward results for the results screen; Setup stores both references as
 * given, and nothing here reads or changes them afterwards.
 */
using BridaFen.Pulse.Domain.GachaModule.Models;
using BridaFen.Pulse.Domain.RewardsModule;
using System.Collections.Generic;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.Shop {
	public class GachaResultsController : MonoBehaviour {

		//------------------Properties------------------
		public IGamerGacha GamerGacha { get; private set; }

		public List<IRewardResult> RewardResults { get; private set; }

		public void Setup(IGamerGacha gamerGacha, List<IRewardResult> rewardResults)
		{
			GamerGacha = gamerGacha;
			RewardResults = rewardResults;
		}
	}
}
