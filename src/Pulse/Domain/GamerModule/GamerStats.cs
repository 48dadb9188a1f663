/*
 * Energy and PvP energy figures for a gamer as read from JSON: recovery times, extra energy and
 * overcharge for each, plus a ToString that lists all six values.
 */
namespace BridaFen.Pulse.Domain.GamerModule
{
    public class GamerStats : IGamerStats
    {
		[Newtonsoft.Json.JsonProperty("recoverAt")]
        public int RecoverAt { get; set; }
        
		[Newtonsoft.Json.JsonProperty("pvpRecoverAt")]
        public int PvpRecoverAt { get; set; }

		[Newtonsoft.Json.JsonProperty("extraEnergy")]
        public int ExtraEnergy { get; set; }

		[Newtonsoft.Json.JsonProperty("extraPvp")]
        public int ExtraPvPEnergy { get; set; }

		[Newtonsoft.Json.JsonProperty("overCharge")]
        public int EnergyOvercharge { get; set; }

		[Newtonsoft.Json.JsonProperty("pvpOverCharge")]
        public int PVPOvercharge { get; set; }

        /// <summary>
        /// Prints the six fields in declaration order, labelled with property-style names rather
        /// than the JSON keys.
        /// </summary>
        public override string ToString()
        {
            return string.Format("[GamerStats: RecoverAt={0}, PvpRecoverAt={1}, ExtraEnergy={2}, ExtraPvPEnergy={3}, Overcharge={4}, PVPOvercharge={5}]", RecoverAt, PvpRecoverAt, ExtraEnergy, ExtraPvPEnergy, EnergyOvercharge, PVPOvercharge);
        }
    }
}
