/*
 * Dismiss request sent with the path /achievement/dismiss. The numeric value of the achievement
 * type is serialised as the JSON field "slot".
 */
using BridaFen.Pulse.Domain.AchievementModule.Constants;
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.Networking.Requests
{
    public class AchievementDismissRequests : BaseRequest
    {
        public override string Path { get { return "/achievement/dismiss"; } }

        public AchievementDismissRequests(AchievementConstants.AchievementType achievementType)
        {
            Slot = (int)achievementType;
        }

        [JsonProperty("slot")]
        public int Slot { get; private set; }
    }
}
