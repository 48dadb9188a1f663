/*
 * Parameterless request for /equipment/unequipAllCommanders, declaring no fields of its own.
 */
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.Networking.Requests
{
	public class UnequipAllCommandersRequest : BaseRequest
	{
		public UnequipAllCommandersRequest()
		{
		}
		
		override public string Path { get { return "/equipment/unequipAllCommanders"; } }
	}
}
