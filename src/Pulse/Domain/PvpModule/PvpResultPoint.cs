/*
 * Old and new point totals from a battle. Earned is the unsigned size of the change, so going from
 * 100 to 80 gives 20.
 */
using Newtonsoft.Json;
using UnityEngine;

namespace BridaFen.Pulse.Domain.PvpModule
{
    public class PvpResultPoint : IPvpResultPoint
    {
        [JsonProperty( "old" )]
        public int Old { get; set; }
        [JsonProperty( "now" )]
        public int Now { get; set; }

        public int Earned { get { return Mathf.Abs( Now - Old ); } }
    }
}
