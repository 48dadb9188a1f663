/*
 * A response carrying guild data under the JSON key GuildData; it passes this response's
 * dependencies into that data when the data is present.
 */
using BridaFen.Pulse.Domain.GamerModule;
using Newtonsoft.Json;

namespace  BridaFen.Pulse.Domain.Networking.Responses
{
	public class GuildResponse : DataModelResponse
	{
		public GuildResponse ()
		{
		}

		[JsonProperty("GuildData")]
		public GuildData GuildData { get; set; }

		public override void PropagateDependencies ()
		{
			if( GuildData != null )
				GuildData.CloneDependencies (this);
		}

		public override void OnPostInject ()
		{
			
		}
	}
}
