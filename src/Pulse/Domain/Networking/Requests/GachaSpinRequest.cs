/*
 * Sends one gacha offer's int id under offerId to /gacha/spin.
 */
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.Networking.Requests
{
	public class GachaSpinRequest : BaseRequest
	{
		public GachaSpinRequest(int offerId)
		{
			OfferId = offerId;
		}
		
		override public string Path { get { return "/gacha/spin"; } }
		
		[JsonProperty("offerId")]
		public int OfferId { get; private set; }
	}
}
