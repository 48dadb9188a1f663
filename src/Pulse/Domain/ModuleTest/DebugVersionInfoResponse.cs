/*
 * Maps a JSON reply with success, timestamp and result fields through Newtonsoft.Json attributes;
 * result nests a versionInfo object that deserializes into VersionInfo.
 */
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.ModuleTest
{
    public class DebugVersionInfoResponse
    {
        [JsonProperty("success")]
        public bool Success { get; set; }

        [JsonProperty("timestamp")]
        public int Timestamp { get; set; }

        [JsonProperty("result")]
        public DebugVersionInfoResult Result { get; set; }
    }

    public class DebugVersionInfoResult
    {
        [JsonProperty("versionInfo")]
        public VersionInfo VersionInfo { get; set; }
    }
}
