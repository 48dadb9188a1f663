/*
 * Holds string constants for battle tests: ids naming data file sets, and placeholder token names
 * for character slots, active skills, visual effects, the input strategy type, unit HP, damage
 * received and final HP. Two helpers build per-index character tokens from the prefixes.
 */
namespace BridaFen.Pulse.Domain.BattleTestModule.Constants
{
	public class BattleTestConstants
	{
        public const string DEFAULT_DATA_FILES_ID = "DEFAULT";
        public const string JSON_BATTLE_DATA_FILES_ID = "JSON_BATTLE";
        public const string CUSTOM_BATTLE_DATA_FILES_ID = "CUSTOM_BATTLE";

        public const string PLAYER_CHARACTER_TOKEN_PREFIX = "PLAYER_CHAR_";
        public const string ENEMY_CHARACTER_TOKEN_PREFIX = "ENEMY_CHAR_";
        public const string PLAYER_ACTIVE_SKILL_TOKEN = "PLAYER_ACTIVE_SKILL";
        public const string ENEMY_ACTIVE_SKILL_TOKEN = "ENEMY_ACTIVE_SKILL";
		public const string PLAYER_BATTLE_VISUAL_EFFECT_TOKEN = "PLAYER_BATTLE_VISUAL_EFFECT";
		public const string ENEMY_BATTLE_VISUAL_EFFECT_TOKEN = "ENEMY_BATTLE_VISUAL_EFFECT";
		public const string BATTLE_INPUT_STRATEGY_TYPE_TOKEN = "BATTLE_INPUT_STRATEGY_TYPE";
		public const string PLAYER_UNITS_HP_TOKEN = "PLAYER_UNITS_HP";
		public const string PLAYER_UNITS_DAMAGE_RECEIVED_TOKEN = "PLAYER_UNITS_DAMAGE_RECEIVED";
		public const string ENEMY_UNITS_HP_TOKEN = "ENEMY_UNITS_HP";
		public const string ENEMY_UNITS_DAMAGE_RECEIVED_TOKEN = "ENEMY_UNITS_DAMAGE_RECEIVED";
		public const string PLAYER_UNITS_FINAL_HP_TOKEN = "PLAYER_UNITS_FINAL_HP";
		public const string ENEMY_UNITS_FINAL_HP_TOKEN = "ENEMY_UNITS_FINAL_HP";

		public BattleTestConstants() 
		{
        }
		
		/// <summary>
		/// Appends the index in decimal, so GetPlayerCharacterToken(3) gives "PLAYER_CHAR_3".
		/// "PLAYER_CHAR_1" is also the start of "PLAYER_CHAR_10", which matters wherever these
		/// tokens are replaced by plain substring search.
		/// </summary>
		public static string GetPlayerCharacterToken(int characterIndex)
		{
			return PLAYER_CHARACTER_TOKEN_PREFIX + characterIndex;
		}

		public static string GetEnemyCharacterToken(int enemyIndex)
		{
			return ENEMY_CHARACTER_TOKEN_PREFIX + enemyIndex;
		}
    }
}
