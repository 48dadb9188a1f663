/*
 * Marks news items read by sending their int ids under the key ids to /news/markRead.
 */
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.Networking.Requests
{
	public class NewsMarkReadRequest : BaseRequest
	{
		public NewsMarkReadRequest(int[] ids)
		{
			Ids = ids;
		}
		
		override public string Path { get { return "/news/markRead"; } }
		
		[JsonProperty("ids")]
		public int[] Ids { get; set; }
	}
}
