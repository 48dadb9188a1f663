/*
 * Parameterless purchase request for /purchase/cardBackSlots, declaring no fields of its own.
 */
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.Networking.Requests
{
	public class PurchaseCardBackSlotsRequest : BaseRequest
	{
		public PurchaseCardBackSlotsRequest()
		{
		}
		
		override public string Path { get { return "/purchase/cardBackSlots"; } }
	}
}
