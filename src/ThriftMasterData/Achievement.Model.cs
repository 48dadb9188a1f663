/*
 * Adds display members to the Achievement row. The localized texts resolve the row's LK keys
 * through localizationService each time they are read. Reward searches master data on every
 * access. ModifierType and SlotType cast the raw ModType and Slot integers to their enums.
 */
using BridaFen.Pulse.Domain.AchievementModule.Constants;
using BridaFen.Pulse.Domain.Models;

namespace ThriftMasterData
{
	public partial class Achievement : IAchievement {
		public string LocalizedTitle
		{
			get { return localizationService.GetStringForKey(TitleLK); }
		}

		public string LocalizedDesc
		{
			get { return localizationService.GetStringForKey(DescLK); }
		}

		public string LocalizedDetailsText
		{
			get { return localizationService.GetStringForKey(DetailsTextLK); }
		}

		/// <summary>
		/// The first reward row with this RewardId; null when the achievement gives none.
		/// </summary>
		public IReward Reward
		{
			// The search runs on every read, so callers that need the reward several times should
			// keep the result.
			get { return DataModelService.GetMasterDataModelEntryWithPredicate<IReward>(x => x.RewardId == RewardId); }
		}

		public AchievementConstants.ModifierType ModifierType
		{
			// This is a plain cast, so an integer with no matching enum member still converts
			// without error.
			get { return (AchievementConstants.ModifierType)ModType; }
		}

		public AchievementConstants.AchievementType SlotType
		{
			get { return (AchievementConstants.AchievementType)Slot; }
		}
	}
}
