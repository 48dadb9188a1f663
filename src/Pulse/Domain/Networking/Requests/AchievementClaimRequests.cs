/*
 * Claim request sent with the path /achievement/claim. The numeric value of the achievement type
 * is serialised as the JSON field "slot".
 */
using Newtonsoft.Json;
using BridaFen.Pulse.Domain.AchievementModule.Constants;

namespace BridaFen.Pulse.Domain.Networking.Requests
{
    public class AchievementClaimRequests : BaseRequest
    {
        public override string Path { get { return "/achievement/claim"; } }

        public AchievementClaimRequests(AchievementConstants.AchievementType achievementType)
        {
            Slot = (int)achievementType;
        }

        [JsonProperty("slot")]
        public int Slot { get; private set; }
    }
}
