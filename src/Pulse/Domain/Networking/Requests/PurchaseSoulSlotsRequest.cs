/*
 * Parameterless purchase request for /purchase/soulSlots, declaring no fields of its own.
 */
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.Networking.Requests
{
	public class PurchaseSoulSlotsRequest : BaseRequest
	{
		public PurchaseSoulSlotsRequest()
		{
		}
		
		override public string Path { get { return "/purchase/soulSlots"; } }
	}
}
