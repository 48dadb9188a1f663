/*
 * Request to claim a whole pin board. The board id is serialized as pinBoardId in the POST body.
 */
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.Networking.Requests
{
	public class PinBoardClaimBoardRequest : BaseRequest
	{
		public PinBoardClaimBoardRequest(long pinBoardId)
		{
			PinboardId = pinBoardId;
		}

		public override string Path
		{
			get { return "/pinBoard/claimBoard"; }
		}

		[JsonProperty("pinBoardId")]
		public long PinboardId { get; private set; }
	}
}
