/*
 * Battle-specific deck type that adds nothing to the stage deck it extends.
 */
using BridaFen.Pulse.Domain.GamerModule;
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.BattleModule
{
	public class GamerBattleDeck : GamerStageDeck
	{
		public GamerBattleDeck()
		{
		}
	}
}
