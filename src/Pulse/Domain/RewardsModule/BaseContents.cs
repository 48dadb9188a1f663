/*
 * Common base for reward contents, with the JSON "type" field mapped to ContentType.
 */
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.RewardsModule
{
    public class BaseContents : IBaseContents
    {
        [JsonProperty("type")]
        public string ContentType { get; set; }
    }
}
