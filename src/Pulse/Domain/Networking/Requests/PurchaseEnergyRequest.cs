/*
 * Parameterless purchase request for /purchase/energy, declaring no fields of its own.
 */
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.Networking.Requests
{
	public class PurchaseEnergyRequest : BaseRequest
	{
		public PurchaseEnergyRequest()
		{
		}
		
		override public string Path { get { return "/purchase/energy"; } }
	}
}
