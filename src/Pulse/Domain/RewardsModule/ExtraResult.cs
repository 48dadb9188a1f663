/*
 * One extra result of a reward, holding an integer type that is exposed as a RewardType by cast,
 * plus untyped contents. GetContents turns those contents into the requested BaseContents subclass
 * by serializing them to JSON and reading them back as that type, so fields missing from the JSON
 * come back as defaults.
 */
using Newtonsoft.Json;
using BridaFen.Pulse.Domain.RewardsModule.Constants;

namespace BridaFen.Pulse.Domain.RewardsModule
{
    public class ExtraResult : IExtraResult
    {
        [JsonProperty("type")] public int rewardType { get; set; }
        public RewardsConstants.RewardType RewardType => (RewardsConstants.RewardType) rewardType;
        [JsonProperty("contents")] public object Contents { get; set; }

        public T GetContents<T>() where T : BaseContents {
            var contentsJSon = JsonConvert.SerializeObject(Contents);
            var data = JsonConvert.DeserializeObject<T>(contentsJSon);
            return data;
        }
    }
}
