/*
 * Reads the login payload: the gamer record and its sub, progress, current stage, collection,
 * persuade, sync and chat parts, plus the event status. Each JSON key is PascalCase and matches
 * the name of its property type.
 */
using BridaFen.Pulse.Domain.GamerModule;
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.Networking.Responses
{
	public class LoginResponse : BaseResponse, IGamerResponse
	{
		
		[JsonProperty("Gamer")]
		public Gamer Gamer { get; set; }
		
		[JsonProperty("GamerSub")]
		public GamerSub GamerSub { get; set; }
		
		[JsonProperty("GamerProgress")]
		public GamerProgress GamerProgress { get; set; }
	
		[JsonProperty("GamerCurrentStage")]
		public GamerCurrentStage GamerCurrentStage { get; set; }
		
		[JsonProperty("GamerCollection")]
		public GamerCollection GamerCollection { get; set; }
		
		[JsonProperty("GamerPersuade")]
		public GamerPersuade GamerPersuade { get; set; }
		
		[JsonProperty("GamerSync")]
		public GamerSync GamerSync { get; set; }
		
		[JsonProperty("GamerChat")]
		public GamerChat GamerChat { get; set; }
		
		[JsonProperty("EventStatus")]
		public EventStatus EventStatus { get; set; }
		
	}
}
