using BridaFen.Pulse.Domain.EventModule.Constants;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Supernova.Client;

namespace ThriftMasterData
{
	public partial class EventReward : IEventReward {
		public bool IsActive
		{
			get {
				long now = ServerTime.CurrentServerUnixTime;
				return StartAt <= now && now < EndAt;
			}
		}

		/// <summary>
		/// The first multiplier above 1, in the order gold, xp, energy; NONE when none boosts.
		/// </summary>
		public EventConstants.PveEventRewardType PveEventRewardType
		{
			get {
				if (GoldMult > 1) {
					return EventConstants.PveEventRewardType.GOLD;
				}
				if (XpMult > 1) {
					return EventConstants.PveEventRewardType.XP;
				}
				if (EnergyMult > 1) {
					return EventConstants.PveEventRewardType.STAMINA;
				}
				return EventConstants.PveEventRewardType.NONE;
			}
		}

		/// <summary>
		/// The multiplier of the boosted reward type; 1 when none boosts.
		/// </summary>
		public double Value
		{
			get {
				switch (PveEventRewardType) {
					case EventConstants.PveEventRewardType.GOLD:
						return GoldMult;
					case EventConstants.PveEventRewardType.XP:
						return XpMult;
					case EventConstants.PveEventRewardType.STAMINA:
						return EnergyMult;
					default:
						return 1;
				}
			}
		}
	}
}
