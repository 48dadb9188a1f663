/*
 * Carries the wave id of the current battle; GamerCurrentStage treats a WaveId of 0 as not in
 * battle.
 */
using BridaFen.Pulse.Domain.Models;
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.GamerModule
{
    public class GamerCurrentStageContextBattle : IGamerCurrentStageContextBattle
    {
        public GamerCurrentStageContextBattle()
        {
        }

        [JsonProperty("waveId")]
        public long WaveId { get; set; }
    }
}
