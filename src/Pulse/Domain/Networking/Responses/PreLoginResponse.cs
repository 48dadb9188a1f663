/*
 * Reads the master data version and URL plus an active-user flag; the properties drop the master
 * prefix of their JSON keys.
 */
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.Networking.Responses
{
	public class PreLoginResponse : BaseResponse
	{
		[JsonProperty("masterDataVersion")]
		public int DataVersion { get; set; }
	
		[JsonProperty("activeUser")]
		public bool ActiveUser { get; set; }
		
		[JsonProperty("masterDataURL")]
		public string DataURL { get; set; }
		
	}
}
