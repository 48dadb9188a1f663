/*
 * Reads the JSON "claimed" object into Claimed, a dictionary with int keys and reward interface
 * values. Because JSON object keys are strings, the protected claimed property runs both ways
 * through Extensions.CastToDictionary, swapping the key and value types on every get and set.
 */
using BridaFen.Pulse.Domain.Networking.Responses;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace BridaFen.Pulse.Domain.Networking.Responses
{
    public class AchievementClaimResponse : SyncResponse, IAchievementClaimResponse
    {
        public AchievementClaimResponse()
        {
        }

        public Dictionary<int, IGamerAchievementReward> Claimed {get;set;}

        [JsonProperty("claimed")]
        protected Dictionary<string, GamerAchievementReward> claimed
        {
            get { return Extensions.CastToDictionary<string, GamerAchievementReward, int, IGamerAchievementReward>(Claimed); }
            set { Claimed = Extensions.CastToDictionary<int, IGamerAchievementReward, string, GamerAchievementReward>(value); }
        }


    }
}
