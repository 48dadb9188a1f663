/*
 * Asks /gacha/listOffers for the offers of one gacha, whose int id goes under gacha_id.
 */
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.Networking.Requests
{
	public class GachaListOffersRequest : BaseRequest
	{
		public GachaListOffersRequest(int gachaId)
		{
			GachaId = gachaId;
		}
		
		override public string Path { get { return "/gacha/listOffers"; } }
		
		[JsonProperty("gacha_id")]
		public int GachaId { get; private set; }
	}
}
