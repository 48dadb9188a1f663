using System;
using BridaFen.Pulse.Domain.Models;

namespace ThriftMasterData
{
	public partial class LeaderSkill : ILeaderSkill {
		public ILeaderSkill LeaderSkillModel
		{
			get { return this; }
		}

		public double HpBoost
		{
			get { return Magnitude; }
		}

		public string LocalizedName
		{
			get { return localizationService.GetStringForKey(NameLK); }
		}

		public string LocalizedDescriptionRaw
		{
			get { return localizationService.GetStringForKey(DescLK); }
		}

		/// <summary>
		/// The raw text with the magnitude in its first placeholder; a text that does not format
		/// is returned raw.
		/// </summary>
		public string LocalizedDescriptionWithValue
		{
			get {
				var description = LocalizedDescriptionRaw;
				try {
					description = string.Format(LocalizedDescriptionRaw, Magnitude);
				}
				catch (Exception) {
				}
				return description;
			}
		}
	}
}
