/*
 * Sends the chosen nickname string under the key nickname to /gamer/nickname; the property stays
 * publicly settable.
 */
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.Networking.Requests
{
	public class SetNicknameRequest : BaseRequest
	{
		public SetNicknameRequest(string nickname)
		{
			Nickname = nickname;
		}
		[JsonProperty("nickname")]
		public string Nickname { get; set; }
		
		override public string Path { get { return "/gamer/nickname"; } }
	}
}
