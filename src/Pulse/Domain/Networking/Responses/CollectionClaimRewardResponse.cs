/*
 * Exposes the claimed rewards as IGamerGift, while Json.NET fills them through the private claim
 * property.
 */
using BridaFen.Pulse.Domain.GiftsModule.Aggregates;
using BridaFen.Pulse.Domain.GiftsModule.Interfaces;
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.Networking.Responses
{
	public class CollectionClaimRewardResponse : SyncResponse, ICollectionClaimRewardResponse
	{
		public IGamerGift[] Gifts { get; set; }
		
		[JsonProperty("claim")]
		private GamerGift[] claim { get { return Gifts.CastToArray<GamerGift, IGamerGift>();  } set { Gifts = value.CastToArray<IGamerGift,GamerGift>(); } }
	}
}
