/*
 * Holds one entry of a pin board claim reply as read by Newtonsoft.Json. It carries an integer id
 * and a rewards array, which JSON fills through a private property typed to the concrete reward
 * class.
 */
namespace BridaFen.Pulse.Domain.Networking.Responses
{
    public class PinBoardClaimAchievement
    {
        #region Constructor

        public PinBoardClaimAchievement()
        {

        }

        #endregion

        #region Serialized Properties

        [Newtonsoft.Json.JsonProperty("id")]
        public int id { get; set; }

        public BridaFen.Pulse.Domain.RewardsModule.IRewardResult[] Rewards { get; set; }

        [Newtonsoft.Json.JsonProperty("rewards")]
        private BridaFen.Pulse.Domain.RewardsModule.RewardResult[] rewards
        {
            // Converts with CastToArray in both directions, so the JSON "rewards" field and the
            // public Rewards array hold the same entries.
            get { return Rewards.CastToArray<BridaFen.Pulse.Domain.RewardsModule.RewardResult, BridaFen.Pulse.Domain.RewardsModule.IRewardResult>(); }
            set { Rewards = value.CastToArray<BridaFen.Pulse.Domain.RewardsModule.IRewardResult, BridaFen.Pulse.Domain.RewardsModule.RewardResult>(); }
        }
        #endregion

    }
}
