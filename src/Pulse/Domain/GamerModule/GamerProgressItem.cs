/*
 * Base for saved progress entries, holding the lock status read from JSON "status".
 */
using Newtonsoft.Json;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.StageModule.Constants;

namespace BridaFen.Pulse.Domain.GamerModule
{
	public class GamerProgressItem : ServerDataModel, IGamerProgressItem
	{
		[JsonProperty("status")]
		public StageConstants.ProgressStatusType Status { get; set; }
	}
}
