/*
 * Response exposing season results through the interface array SeasonResult, which Newtonsoft
 * fills through the protected seasonResult property under key "seasonResult".
 */
using BridaFen.Pulse.Domain.PvpModule;
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.Networking.Responses
{

    public class PvpRefreshResponse : BaseResponse, IPvpRefreshResponse
    {
        public PvpRefreshResponse()
        {
        }

        public IPvpSeasonResult[] SeasonResult { get; set; }

        public bool IsSeasonEnd
        {
            get
            {
                // True only for a non-null, non-empty array: null or a length of 0 gives false,
                // and a length of 1 gives true.
                return SeasonResult != null ? SeasonResult.Length > 0 : false;
            }
        }

        [JsonProperty("seasonResult")]
        protected PvpSeasonResult[] seasonResult
        {
            get
            {
                return SeasonResult.CastToArray<PvpSeasonResult, IPvpSeasonResult>();
            }
            set
            {
                SeasonResult = value.CastToArray<IPvpSeasonResult, PvpSeasonResult>();
            }
        }
    }
}
