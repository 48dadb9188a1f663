/*
 * Exposes the gift list as IGamerGift, filled from the key gifts through a protected
 * GamerGift-typed property that converts the array on every get and set.
 */
using BridaFen.Pulse.Domain.GiftsModule.Aggregates;
using BridaFen.Pulse.Domain.GiftsModule.Interfaces;
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.Networking.Responses
{
	public class GiftListResponse : SyncResponse
	{
		public IGamerGift[] Gifts { get; set; }
		[JsonProperty("gifts")]
		protected GamerGift[] gifts { get { return Gifts.CastToArray<GamerGift, IGamerGift>();  } set { Gifts = value.CastToArray<IGamerGift,GamerGift>(); } }
	}
}
