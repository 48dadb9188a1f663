/*
 * Buys one item by id: the int purchase id is sent under purchaseId to /purchase, and it can still
 * be changed after construction.
 */
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.Networking.Requests
{
	public class PurchaseRequest : BaseRequest
	{
		public PurchaseRequest(int purchaseId)
		{
			PurchaseId = purchaseId;
		}
		
		override public string Path { get { return "/purchase"; } }
		
		[JsonProperty("purchaseId")]
		public int PurchaseId { get; set; }
	}
}
