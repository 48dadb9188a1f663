/*
 * Parameterless request whose only content is the path /gift/claimAll.
 */
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.Networking.Requests
{
	public class ClaimAllGiftsRequest : BaseRequest
	{
		public ClaimAllGiftsRequest()
		{
		}
		
		override public string Path { get { return "/gift/claimAll"; } }
	}
}
