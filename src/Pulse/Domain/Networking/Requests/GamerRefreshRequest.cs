/*
 * Refreshes gamer data for a named group through /gamer/refresh; calling without an argument sends
 * the group DEFAULT.
 */
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.Networking.Requests
{
	public class GamerRefreshRequest : BaseRequest
	{
		public GamerRefreshRequest(string group = "DEFAULT")
		{
			Group = group;
		}
		
		override public string Path { get { return "/gamer/refresh"; } }
		
		[JsonProperty("group")]
		public string Group { get; private set; }
	}
}
