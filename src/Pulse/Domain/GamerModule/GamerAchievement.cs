/*
 * Holds one player's progress on a single achievement as read from JSON, with Id linking it to
 * achievement master data and Stat holding its raw status code.
 */
using BridaFen.Pulse.Domain.AchievementModule.Constants;
using BridaFen.Pulse.Domain.Models;
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.GamerModule
{
	public class GamerAchievement : ServerDataModel, IGamerAchievement
	{
		[JsonProperty("id")]
		public long Id
		{
			get;
			set;
		}

		[JsonProperty("record")]
		public int Record
		{
			get;
			set;
		}

		[JsonProperty("seen")]
		public int Seen
		{
			get;
			set;
		}

		[JsonProperty("resetAt")]
		public long ResetAt
		{
			get;
			set;
		}

		[JsonProperty("stat")]
		public int Stat
		{
			get;
			set;
		}

		/// <summary>
		/// An Id of 0 returns null without a lookup; any other Id searches master data on every
		/// read.
		/// </summary>
		public IAchievement AchievementModel
		{
			get
			{
				if (this.Id == 0)
				{
					return null;
				}
				return base.DataModelService.GetMasterDataModelEntryWithPredicate((IAchievement a) => a.Id == this.Id);
			}
		}

		public AchievementConstants.AchievementStatus StatType
		{
			get
			{
				return (AchievementConstants.AchievementStatus)this.Stat;
			}
		}

		public GamerAchievement()
		{
		}
	}
}
