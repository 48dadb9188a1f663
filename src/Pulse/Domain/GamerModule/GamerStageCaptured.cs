/*
 * Maps the JSON charIds and escapedIds arrays onto properties; either may be null if absent.
 */
using BridaFen.Pulse.Domain.Models;
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.GamerModule
{
	public class GamerStageCaptured : IGamerStageCaptured
	{
		[JsonProperty (PropertyName = "charIds")]
		public int[] CharIds { get; set; }

		[JsonProperty (PropertyName = "escapedIds")]
		public int[] EscapedIds { get; set; }
	}
}
