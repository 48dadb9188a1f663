/*
 * Parameterless request for the /login path, declaring no body fields.
 */
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.Networking.Requests
{
	public class LoginRequest : BaseRequest
	{
		public LoginRequest()
		{
		}
		
		override public string Path { get { return "/login"; } }
	}
}
