using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.Networking.Requests
{
	public class GetAllGiftsRequest : BaseRequest
	{
		public GetAllGiftsRequest()
		{
		}
		
		override public string Path { get { return "/gift/list"; } }
	}
}
