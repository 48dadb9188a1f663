/*
 * Deserialization shape for the versionInfo JSON object. It has a masterData part carrying
 * version, url and hash, and an assets part carrying only version and url, each mapped by
 * lower-case JsonProperty names onto the C# properties.
 */
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.ModuleTest
{
    public class VersionInfo
    {
        [JsonProperty("masterData")]
        public MasterDataVersionInfo MasterDataInfo { get; set; }

        [JsonProperty("assets")]
        public AssetsVersionInfo AssetsInfo { get; set; }

        public class MasterDataVersionInfo
        {
            [JsonProperty("version")]
            public int Version { get; set; }

            [JsonProperty("url")]
            public string URL { get; set; }

            [JsonProperty("hash")]
            public string Hash { get; set; }
        }

        public class AssetsVersionInfo
        {
            [JsonProperty("version")]
            public int Version { get; set; }

            [JsonProperty("url")]
            public string URL { get; set; }
        }
    }
}
