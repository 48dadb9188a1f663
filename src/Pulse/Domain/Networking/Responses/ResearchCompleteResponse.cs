/*
 * Sync response for a completed research, giving its id, the effect type and parameter, and an
 * optional rewards array.
 */
using Constants = BridaFen.Pulse.Domain.ResearchModule.Constants.ResearchConstants;
using BridaFen.Pulse.Domain.RewardsModule;
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.Networking.Responses
{
    public class ResearchCompleteResponse : SyncResponse
    {
        public ResearchCompleteResponse() { }

        [JsonProperty("researchId")]
        public int ResearchId { get; set; }

        [JsonProperty("effectType")]
        public int EffectType { get; set; }

        public Constants.EffectType EffectTypeEnum
        {
            // The raw int is cast without a range check, so an unknown code yields an enum value
            // with no named member.
            get { return (Constants.EffectType)EffectType; }
        }

        [JsonProperty("effectParam")]
        public int EffectParam { get; set; }

        [JsonProperty("rewards")]
        public RewardResult[] Rewards { get; set; }
      
        public bool UseRewards
        {
            // False for null or empty rewards.
            get { return Rewards != null && Rewards.Length > 0; }
        }
    }
}
