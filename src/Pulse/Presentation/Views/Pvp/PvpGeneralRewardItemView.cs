/*
 * Shows a PvP tier prize as a general reward item, with a fixed localized description and a reward
 * info that a factory builds from the prize data.
 */
using BridaFen.Pulse.App.Controllers.SceneControllers;
using BridaFen.Pulse.App.Factories;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Presentation.Views.Utils;
using Zenject;

namespace BridaFen.Pulse.Presentation.Views.Pvp {

	public class PvpGeneralRewardItemView : GeneralRewardItemView {

		[Inject]
		private IRewardInfoFactory _rewardInfoFactory;

		[Inject]
		private ILocalizationService _localizationService;

		private PvpPrizesItemData itemData;

		private UIRewardInfo prevReward;

		public void SetData(PvpPrizesItemData itemData) 
		{
			Initialize ();
			// Stored before ConfigureReward runs, because GetReward reads itemData.Data, which
			// must be an IReward.
			this.itemData = itemData;

			ConfigureReward ();
		}

		protected override string GetDescription() 
		{
			return _localizationService.GetStringForKey ("loc_pvp_tier_prize");
		}

		protected override UIRewardInfo GetReward() 
		{
			// Keeps the created info so that ReturnPrevReward can hand it back to the factory
			// through ReturnObject.
			prevReward = _rewardInfoFactory.Create ((IReward)itemData.Data);
			return prevReward;
		}

		protected override void ReturnPrevReward()
		{
			if (prevReward != null) {
				_rewardInfoFactory.ReturnObject (prevReward);
			}
		}
	}
}
