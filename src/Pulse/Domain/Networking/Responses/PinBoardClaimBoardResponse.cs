/*
 * Response to a board claim, carrying claim ids and gifts. JSON reads and writes gifts through a
 * private array of concrete GamerGift, which CastToArray converts to and from the public
 * IGamerGift array.
 */
using BridaFen.Pulse.Domain.GiftsModule.Aggregates;
using BridaFen.Pulse.Domain.GiftsModule.Interfaces;
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.Networking.Responses
{
	public class PinBoardClaimBoardResponse : SyncResponse
	{
		[JsonProperty("claim")]
		public long[] claimIds { get; set; }

		public IGamerGift[] Gifts { get; set; }

		[JsonProperty("gifts")]
		private GamerGift[] gifts
		{
			get
			{
				return Gifts.CastToArray<GamerGift, IGamerGift>();
			}
			set
			{
				Gifts = value.CastToArray<IGamerGift, GamerGift>();
			}
		}
	}
}
