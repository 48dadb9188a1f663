/*
 * One character's entry in the persuasion data: an integer id and a fractional progress value from
 * JSON.
 */
using BridaFen.Pulse.Domain.Models;
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.GamerModule
{
    public class GamerPersuadeChar : IGamerPersuadeChar
    {
        public GamerPersuadeChar()
        {
        }

        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("progress")]
        public double Progress { get; set; }
    }
}
