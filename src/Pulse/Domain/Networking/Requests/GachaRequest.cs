/*
 * Parameterless request for the /gacha path, declaring no body fields.
 */
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.Networking.Requests
{
	public class GachaRequest : BaseRequest
	{
		public GachaRequest()
		{
		}
		
		override public string Path { get { return "/gacha"; } }
	}
}
