/*
 * Holds the player's and the enemy's deck power as set at construction, and neither value can
 * change afterwards.
 */
namespace BridaFen.Pulse.Domain.BattleModule
{
	public class DeckPowerState
	{
		private int playerDeckPower;
		private int enemyDeckPower;

		public DeckPowerState(int playerDeckPower, int enemyDeckPower)
		{
			this.playerDeckPower = playerDeckPower;
			this.enemyDeckPower = enemyDeckPower;
		}

		public int PlayerDeckPower { get { return playerDeckPower; } }
		public int EnemyDeckPower { get { return enemyDeckPower; } }
	}
}
