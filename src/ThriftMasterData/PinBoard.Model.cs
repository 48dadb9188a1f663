using System.Collections.Generic;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.PinboardModule.Enums;
using BridaFen.Supernova.Client;

namespace ThriftMasterData
{
	public partial class PinBoard : IPinBoard {
		public string LocalizedName
		{
			get { return localizationService.GetStringForKey(NameLK); }
		}

		public string LocalizedBannerText
		{
			get { return localizationService.GetStringForKey(BannerTextLK); }
		}

		/// <summary>
		/// The achievements named by AchievementIds, in that order; ids with no row are left out.
		/// </summary>
		public List<IAchievement> Achievements
		{
			get {
				var achievements = new List<IAchievement>();
				if (AchievementIds == null) {
					return achievements;
				}
				foreach (long id in AchievementIds) {
					IAchievement achievement = DataModelService.GetMasterDataModelEntryById<IAchievement>(id);
					if (achievement != null) {
						achievements.Add(achievement);
					}
				}
				return achievements;
			}
		}

		public IReward Reward
		{
			get { return DataModelService.GetMasterDataModelEntryWithPredicate<IReward>(x => x.RewardId == RewardId); }
		}

		public PinBoardType TypeEnum
		{
			get { return (PinBoardType)Type; }
		}

		/// <summary>
		/// StartAt and EndAt are Unix seconds on the server clock; the board is live from StartAt
		/// until just before EndAt.
		/// </summary>
		public bool IsStarted
		{
			get { return ServerTime.CurrentServerUnixTime >= StartAt; }
		}

		public bool IsEnded
		{
			get { return ServerTime.CurrentServerUnixTime >= EndAt; }
		}

		public bool IsActive
		{
			get { return IsStarted && !IsEnded; }
		}

		/// <summary>
		/// Seconds until EndAt; negative once ended.
		/// </summary>
		public double TimeRemaining
		{
			get { return EndAt - ServerTime.CurrentServerUnixTime; }
		}
	}
}
