/*
 * Names two characters for /equipment/swapAll, sending their int ids under the keys char_id_1 and
 * char_id_2.
 */
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.Networking.Requests
{
	public class SwapAllRequest : BaseRequest
	{
		public SwapAllRequest(int charId1, int charId2)
		{
			CharId1 = charId1;
			CharId2 = charId2;
		}
		
		override public string Path { get { return "/equipment/swapAll"; } }
		
		[JsonProperty("char_id_1")]
		public int CharId1 { get; private set; }
		
		[JsonProperty("char_id_2")]
		public int CharId2 { get; private set; }
	}
}
