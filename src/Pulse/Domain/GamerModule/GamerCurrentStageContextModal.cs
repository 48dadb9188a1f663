/*
 * Holds the "cutinId" value of the stage's modal context, read from the server JSON into CutinId.
 */
using BridaFen.Pulse.Domain.Models;
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.GamerModule
{
    public class GamerCurrentStageContextModal : IGamerCurrentStageContextModal
    {
        public GamerCurrentStageContextModal()
        {
        }

        [JsonProperty("cutinId")]
        public int CutinId { get; set; }
    }
}
