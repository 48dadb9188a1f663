/*
 * Exposes the claimed gifts as IGamerGiftClaimed, which Json.NET fills through the protected
 * giftClaimed property.
 */
using BridaFen.Pulse.Domain.GiftsModule.Aggregates;
using BridaFen.Pulse.Domain.GiftsModule.Interfaces;
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.Networking.Responses
{
	public class GiftClaimResponse : SyncResponse
	{
		
		public IGamerGiftClaimed[] ClaimedGifts { get; set; }
		/// <summary>
		/// Each get or set converts the whole array with CastToArray between interface and concrete
		/// element types.
		/// </summary>
		[JsonProperty("giftClaimedResult")]
		protected GamerGiftClaimed[] giftClaimed { get { return ClaimedGifts.CastToArray<GamerGiftClaimed, IGamerGiftClaimed>();  } set { ClaimedGifts = value.CastToArray<IGamerGiftClaimed,GamerGiftClaimed>(); } }
	}
}
