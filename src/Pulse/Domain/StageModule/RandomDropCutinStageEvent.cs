/*
 * Carries the random drops shown in a cut-in, split into a main list and an extra list. Protected
 * arrays of the concrete RewardResult type take the JSON keys. They convert element-wise to and
 * from the public IRewardResult arrays through CastToArray.
 */
using Newtonsoft.Json;
using BridaFen.Pulse.Domain.RewardsModule;

namespace BridaFen.Pulse.Domain.StageModule
{
    public class RandomDropCutinStageEvent : IRandomDropCutinStageEvent
    {
        public RandomDropCutinStageEvent()
        {
        }

        public IRewardResult[] RandomDrop {get; set;}

        [JsonProperty("randomDrop")]
        protected RewardResult[] randomDrop
        {
            get {return RandomDrop.CastToArray<RewardResult, IRewardResult>();}
            set {RandomDrop = value.CastToArray<IRewardResult, RewardResult>();}
        }

        public IRewardResult[] RandomDropExtra {get; set;}

        [JsonProperty("randomDropExtra")]
        protected RewardResult[] randomDropExtra
        {
            get {return RandomDropExtra.CastToArray<RewardResult, IRewardResult>();}
            set {RandomDropExtra = value.CastToArray<IRewardResult, RewardResult>();}
        }
    }
}
