// TEMPORARY, not committed: /pvp/refresh and the tutorial step as a GamerSub patch until the social helper's lands.
using Newtonsoft.Json.Linq;
namespace Pulse.GameServer
{
	public partial class GameServer
	{
		void TmpLocalEndpoints()
		{
			endpoints.Add("pvp/refresh", (token, gamer, body) => new JObject());
			endpoints["tutorial/step"] = (token, gamer, body) =>
			{
				CompleteTutorialStep(token, gamer, body);
				var ops = new JArray { new JObject { ["op"] = "replace", ["path"] = "/tutorial", ["value"] = new JArray(gamer.TutorialSteps) } };
				return new JObject { ["modelUpdatedPatch"] = new JObject { ["GamerSub"] = new JObject { [gamer.Id.ToString()] = ops } } };
			};
		}
	}
}
