using BridaFen.Pulse.Domain.RewardsModule;
using Newtonsoft.Json;
using BridaFen.Pulse.Domain.Networking.Responses;

namespace BridaFen.Pulse.Domain.Networking.Responses
{
	/// <summary>
	/// Doing it this way so we can have an interface passed through the PersistentLayer.
	/// </summary>
    public class GamerAchievementReward : IGamerAchievementReward
    {
        public GamerAchievementReward()
        {
        }

        [JsonProperty("id")]
        public long Id { get; set; }

        /// <summary>
        /// Interface view for the persistence layer; JSON binds through the private concrete array
        /// below.
        /// </summary>
        public IRewardResult[] Rewards { get; set; } 

        [JsonProperty("rewards")]
        private RewardResult[] rewards
        {
            // Converts between the concrete array used by JSON and the interface array.
            get { return Extensions.CastToArray<RewardResult, IRewardResult>(Rewards); }
            set { Rewards = Extensions.CastToArray<IRewardResult, RewardResult>(value); }
        }
    }
}
