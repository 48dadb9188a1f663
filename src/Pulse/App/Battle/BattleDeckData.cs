using System.Collections.Generic;
using System.Linq;
using BridaFen.Pulse.Domain.BattleModule;

namespace BridaFen.Pulse.App.Battle
{
	/// <summary>
	/// The battle characters a deck's team holds now, the ones dealt during the battle included.
	/// </summary>
	public class BattleDeckData
	{
		public BattleDeckData(IGamerBattleTeam battleTeam)
		{
			DynamicBattleCharacters = battleTeam.BattleCharacters
				.Select(x => (IBattleCharacter) new BattleCharacter(x.Key, x.Value)).ToList();
		}

		public List<IBattleCharacter> DynamicBattleCharacters { get; private set; }
	}
}
