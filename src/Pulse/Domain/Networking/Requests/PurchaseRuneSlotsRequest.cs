/*
 * Parameterless purchase request whose path is /purchase/gearSlots, declaring no fields of its
 * own.
 */
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.Networking.Requests
{
	public class PurchaseRuneSlotsRequest : BaseRequest
	{
		public PurchaseRuneSlotsRequest()
		{
		}
		
		override public string Path { get { return "/purchase/gearSlots"; } }
	}
}
