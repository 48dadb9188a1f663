// LOCAL ONLY, not committed: answers /pvp/refresh so the request queue is not held while testing.
using Newtonsoft.Json.Linq;
namespace Pulse.GameServer
{
	public partial class GameServer
	{
		void ZzLocalOnlyEndpoints()
		{
			if (!endpoints.ContainsKey("pvp/refresh"))
				endpoints.Add("pvp/refresh", (token, gamer, body) => new JObject());
		}
	}
}
