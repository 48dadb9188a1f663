/*
 * Holds the JSON num value for one of the player's card backs.
 */
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.GamerModule
{
	public class GamerCardBack : IGamerCardBack
	{
		[JsonProperty("num")]
		public int Num
		{
			get;
			set;
		}

		public GamerCardBack()
		{
		}
	}
}
