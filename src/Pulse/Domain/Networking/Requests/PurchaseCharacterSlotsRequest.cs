/*
 * Parameterless purchase request for /purchase/charSlots, declaring no fields of its own.
 */
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.Networking.Requests
{
	public class PurchaseCharacterSlotsRequest : BaseRequest
	{
		public PurchaseCharacterSlotsRequest()
		{
		}
		
		override public string Path { get { return "/purchase/charSlots"; } }
	}
}
