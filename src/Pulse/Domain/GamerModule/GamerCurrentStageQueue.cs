/*
 * One entry of the stage's JSON "queue" array: an integer id, plus type and params kept as raw
 * strings that this class does not parse.
 */
using BridaFen.Pulse.Domain.Models;
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.GamerModule
{
    public class GamerCurrentStageQueue : IGamerCurrentStageQueue
    {
        public GamerCurrentStageQueue()
        {
        }
        
        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("params")]
        public string Params { get; set; }
    }
}
