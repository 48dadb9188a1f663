/*
 * Shows a gacha's bonus reward in the results list by filling GeneralRewardItemView's hooks from a
 * GachaResultsItemData. SetData initializes the base view, stores the data and calls
 * ConfigureReward. The overrides supply the description, create the reward info from the factory,
 * and return the last created reward info to the factory.
 */
using BridaFen.Pulse.App.Factories;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Presentation.Views.Utils;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.Presentation.Views.ShopModule
{
	public class GachaResultsBonusItemView : GeneralRewardItemView
	{
		[Inject]
		private ILocalizationService _localizationService;

		[Inject]
		private IRewardInfoFactory _rewardInfoFactory;

		private GachaResultsItemData itemData;

		/// <summary>
		/// The last reward info taken from the factory, kept so ReturnPrevReward can give it back.
		/// </summary>
		private UIRewardInfo prevReward;

		public void SetData(GachaResultsItemData itemData)
		{
			Initialize();
			// Stored before ConfigureReward so any override it reaches sees this item's data.
			this.itemData = itemData;
			ConfigureReward();
		}

		protected override string GetDescription()
		{
			// Inserts the localized gacha name into the localized bonus-item description format.
			return string.Format(GetLocalization("loc_gacha_bonus_item_desc"), GetLocalization(itemData.Reward.GamerGacha.NameLK));
		}

		protected override UIRewardInfo GetReward()
		{
			prevReward = _rewardInfoFactory.Create(itemData.Reward);
			return prevReward;
		}

		protected override void ReturnPrevReward()
		{
			if (prevReward != null)
			{
				_rewardInfoFactory.ReturnObject(prevReward);
			}
		}

		private string GetLocalization(string key)
		{
			return _localizationService.GetStringForKey(key);
		}
	}
}
