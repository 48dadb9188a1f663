/*
 * Reads the war state from the JSON "code" integer and keeps an enum copy in step on each set. An
 * integer with no matching enum member is cast without error.
 */
using Newtonsoft.Json;
using BridaFen.Pulse.Domain.GuildWarModule.Constants;

namespace BridaFen.Pulse.Domain.GuildWarModule.Aggregates
{
	public class GuildWarDetailState : IGuildWarDetailState {

		protected int codeAsInt;

		public GuildWarConstants.GuildWarState GuildWarStateCode { get; private set; }

		[JsonProperty("code")]
		protected int GuildWarCodeAsInt {
			get {
				return this.codeAsInt;
			}
			set {
				this.codeAsInt = value;
				GuildWarStateCode = (GuildWarConstants.GuildWarState)this.codeAsInt;
			}
		}
	}
}
