/*
 * Names one gift claim by its 64-bit id, which is sent under the key claimId to /gift/claim.
 */
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.Networking.Requests
{
	public class ClaimGiftRequest : BaseRequest
	{
		public ClaimGiftRequest(long claimId)
		{
			ClaimId = claimId;
		}
		
		override public string Path { get { return "/gift/claim"; } }
		
		[JsonProperty("claimId")]
		public long ClaimId { get; set; }
	}
}
