/*
 * Shows a non-card reward in a prize list. SetData stores the item and calls the base
 * ConfigureReward. The overrides supply what the base needs: GetReward builds a UIRewardInfo from
 * the factory and remembers it, and ReturnPrevReward hands that object back to the factory.
 */
using BridaFen.Pulse.App.Factories;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Presentation.Views.Utils;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.Presentation.Views.Prize
{
	public class PrizeGeneralRewardItemView : GeneralRewardItemView
	{
		[Inject]
		private IRewardInfoFactory _rewardInfoFactory;

		[Inject]
		private ILocalizationService _localizationService;

		private PrizeItemData itemData;

		private UIRewardInfo prevReward;

		public void SetData(PrizeItemData itemData)
		{
			Initialize();
			this.itemData = itemData;
			ConfigureReward();
		}

		protected override string GetDescription()
		{
			// A non-empty description on the item wins over the reward info's own text.
			if (!string.IsNullOrEmpty(itemData.description))
			{
				return itemData.description;
			}
			return rewardInfo.Desc;
		}

		protected override UIRewardInfo GetReward()
		{
			prevReward = _rewardInfoFactory.Create((IReward)itemData.Data);
			return prevReward;
		}

		protected override void ReturnPrevReward()
		{
			if (prevReward != null)
			{
				_rewardInfoFactory.ReturnObject(prevReward);
			}
		}
	}
}
