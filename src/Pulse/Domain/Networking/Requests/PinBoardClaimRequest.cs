/*
 * Request to claim one achievement slot on a pin board. The board id and the slot are both
 * serialized into the POST body.
 */
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.Networking.Requests
{
	public class PinBoardClaimRequest : BaseRequest
	{
		public PinBoardClaimRequest(long pinBoardId, int achievementSlot)
		{
			AchievementSlot = achievementSlot;
			PinboardId = pinBoardId;
		}

		public override string Path
		{
			get { return "/pinBoard/claim"; }
		}

		[JsonProperty("pinBoardId")]
		public long PinboardId { get; private set; }

		[JsonProperty("achievementSlot")]
		public int AchievementSlot { get; private set; }
	}
}
