/*
 * Parameterless request for the /preLogin path, declaring no body fields.
 */
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.Networking.Requests
{
	public class PreLoginRequest : BaseRequest
	{
		public PreLoginRequest()
		{
		}
		
		override public string Path { get { return "/preLogin"; } }
	}
}
