/*
 * Parameterless purchase request for /purchase/continue, declaring no fields of its own.
 */
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.Networking.Requests
{
	public class PurchaseContinueRequest : BaseRequest
	{
		public PurchaseContinueRequest()
		{
		}
		
		override public string Path { get { return "/purchase/continue"; } }
	}
}
