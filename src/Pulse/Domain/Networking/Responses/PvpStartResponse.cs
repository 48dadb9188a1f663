/*
 * Response whose PvpBattle is typed by interface; Newtonsoft fills it through the protected
 * pvpBattle property under key "pvpBattle".
 */
using BridaFen.Pulse.Domain.PvpModule;
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.Networking.Responses
{
    public class PvpStartResponse : BaseResponse, IPvpStartResponse
    {
        public PvpStartResponse()
        {
        }

        public IPvpStartBattle PvpBattle { get; set; }

        [JsonProperty("pvpBattle")]
        protected PvpStartBattle pvpBattle
        {
            // The as cast returns null when PvpBattle holds some other IPvpStartBattle
            // implementation.
            get { return PvpBattle as PvpStartBattle; }
            set { PvpBattle = value; }
        }

        public override string ToString()
        {
            return string.Format("[PvpStartResponse: PvpBattle={0}]", PvpBattle);
        }
    }
}
