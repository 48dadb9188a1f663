/*
 * Holds per-character persuasion progress for the player. The JSON "chars" object arrives with
 * string keys. The public characters bridge converts it through CastToDictionary into Characters,
 * keyed by long, and converts it back on each read.
 */
using BridaFen.Pulse.Domain.Models;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace BridaFen.Pulse.Domain.GamerModule
{
    public class GamerPersuade : ServerDataModel, IGamerPersuade
    {
        public GamerPersuade()
        {
        }

        [JsonProperty("_id")]
        public long Id { get; set; }

        [JsonProperty("chars")]
        public Dictionary<string, GamerPersuadeChar> characters
        {
            set
            {
                Characters = value.CastToDictionary<long, IGamerPersuadeChar, string, GamerPersuadeChar>();
            }
            get
            {
                return Characters.CastToDictionary<string, GamerPersuadeChar, long, IGamerPersuadeChar>();
            }
        }

        public Dictionary<long, IGamerPersuadeChar> Characters { get; set; }
    }
}
