/*
 * Reports a page visit to /gamer/visit, sending the page enum as its int value.
 */
using Newtonsoft.Json;
using BridaFen.Pulse.Domain.GamerModule.Constants;

namespace BridaFen.Pulse.Domain.Networking.Requests
{
	public class GamerVisitRequest : BaseRequest
	{
		public GamerVisitRequest(GamerConstants.PageVisitType pageType, long? count = null)
		{
			Page = (int) pageType;
			Count = count;
		}
		
		override public string Path { get { return "/gamer/visit"; } }
		
		[JsonProperty("page")]
		public int Page { get; set; }
		
		/// <summary>
		/// Without a count argument the value stays null, and the count key is left out of the JSON
		/// entirely.
		/// </summary>
		[JsonProperty("count", NullValueHandling = NullValueHandling.Ignore)]
		public long? Count { get; set; }
	}
}
