/*
 * Sends the given array of essence ids to /soul/sell under soulIds, keeping the caller's array
 * reference.
 */
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.Networking.Requests
{
	public class EssenceSellRequest : BaseRequest
	{
		public EssenceSellRequest(long[] soulIds)
		{
			this.soulIds = soulIds;
		}
		
		override public string Path { get { return "/soul/sell"; } }
		
		[JsonProperty("soulIds")]
		public long[] soulIds  { get; private set; }
	}
}
