/*
 * Reads the refresh payload: daily bonus claims and gifts, event status and guild data. After
 * injection, it registers the event status with the data model service.
 */
using BridaFen.GuildModule.Models.Gamer;
using BridaFen.Pulse.Domain.GamerModule;
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.Networking.Responses
{
	public class GamerRefreshResponse : SyncResponse
	{
		
		/// <summary>
		/// These nested types follow the dailyBonus JSON, which holds a claim array and a gifts
		/// array.
		/// </summary>
		public class DailyBonusDesc
		{
			public class ClaimResult
			{
				
				[JsonProperty("hasDayChanged")]
				public bool HasDayChanged;
				
				[JsonProperty("campaignId")]
				public int CampaignId;
				
				[JsonProperty("days")]
				public int[] Days;
			}
			
			[JsonProperty("claim")]
			public ClaimResult[] ClaimResults;
			
			public class ClaimGift
			{
				[JsonProperty("id")]
				public int Id;
				
				[JsonProperty("type")]
				public int Type;
				
				[JsonProperty("value")]
				public int Value;
				
				[JsonProperty("quantity")]
				public int Quantity;
				
				[JsonProperty("expireAt")]
				public int ExpireAt;
				
				[JsonProperty("receivedAt")]
				public int ReceivedAt;
			}
			
			[JsonProperty("gifts")]
			public ClaimGift[] ClaimGifts;
		}
		[JsonProperty("dailyBonus")]
		public DailyBonusDesc DailyBonus { get; set; }
		
	
		/// <summary>
		/// Unlike the other keys here, EventStatus is capitalized in the JSON.
		/// </summary>
		[JsonProperty("EventStatus")]
		public EventStatus EventStatus { get; set; }

		public override void OnPostInject()
		{
			// The base hook runs first; when EventStatus is absent, nothing is registered as
			// IEventStatus.
			base.OnPostInject();

			if( EventStatus != null )
				DataModelService.SetServerDataModel<IEventStatus>( EventStatus );
		}
		
		[JsonProperty("guild")]
		public GamerGuild Guild { get; set; }
		
	}
}
