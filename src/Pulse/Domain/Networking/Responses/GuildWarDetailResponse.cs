/*
 * Exposes the war as IGuildWar, set from the key war through a protected GuildWar-typed property
 * whose getter returns null for any other IGuildWar implementation.
 */
using BridaFen.Pulse.Domain.GuildWarModule.Aggregates;
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.Networking.Responses
{
	public class GuildWarDetailResponse : BaseResponse, IGuildWarDetailResponse
	{
		public IGuildWar GuildWar { get; private set;}
		[JsonProperty("war")]
		protected GuildWar guildWar { get { return GuildWar as GuildWar; } set { GuildWar = value; } }
	}
}
