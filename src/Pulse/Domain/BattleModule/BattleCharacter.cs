/*
 * Pairs a card index with a gamer battle character. Both values are set once in the constructor
 * and are read-only from outside.
 */
namespace BridaFen.Pulse.Domain.BattleModule
{
	public class BattleCharacter : IBattleCharacter
	{
		public BattleCharacter(int cardIndex, IGamerBattleCharacter gamerBattleCharacter)
		{
			CardIndex = cardIndex;
			GamerBattleCharacter = gamerBattleCharacter;
		}

		public int CardIndex { get; private set; }

		public IGamerBattleCharacter GamerBattleCharacter { get; private set; }
	}
}
