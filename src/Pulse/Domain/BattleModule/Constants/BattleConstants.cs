/*
 * Shared battle constants: sentinel ids, starting indices, localization and settings keys, asset
 * path formats, and the enums used across the battle module for battle types, skills, buffs,
 * targeting and teams. EffectKeyWithSuffix is the one method; it appends the negative-buff suffix
 * to an effect key.
 */
namespace BridaFen.Pulse.Domain.BattleModule.Constants
{
	public static class BattleConstants
	{
		public const int PHASE_NONE = 0;
		/// <summary>
		/// Zero marks "no character"; GamerBattleTeam.MapUnitsToIds skips ids equal to 0 for the
		/// same reason.
		/// </summary>
		public const int INVALID_BATTLE_CHARACTER_ID = 0;
		public const int INVALID_BATTLE_UNIT_INDEX = -1;
		/// <summary>
		/// Server round numbering starts at 0 and client numbering at 1, so the two counts differ
		/// by one for the same starting round.
		/// </summary>
		public const int INITIAL_SERVER_ROUND_INDEX = 0;
		public const int INITIAL_CLIENT_ROUND_INDEX = 1;

		public const int INVALID_ANIMATION_ID = 0;
		public const int INVALID_SKILL_ID = 0;
		public const int INVALID_BUFF_ID = 0;
		public const int DISABLED_SP_DELTA = 0;
		public const int DEFAULT_SPELL_POINTS_SURGE = 1;
		public const int INVALID_SKILL_COUNT = -1;

		public const int INVALID_WAVE_ID = -1;
		public const int FIRST_WAVE_ID = 1;
		public const int INVALID_TURN = -1;

		public const int INVALID_SLOTS_COUNT = -1;

        public const int CENTER_BOARD_SLOT_INDEX = 1;

		public const int DEFAULT_SPELL_POINTS_INCREASE = 1;
		public const bool DEFAULT_IS_EXPLICIT_NEGATIVE = false;

		/// <summary>
		/// {0} receives the prefab name inside the Battle folder.
		/// </summary>
		public const string BattlePrefabPath = "Battle/{0}";
        public const string AttackEffectAssetBundleName = "~attackEffects";

		/// <summary>
		/// These keys are static fields rather than const, so they are read at run time and can be
		/// reassigned.
		/// </summary>
		public static string MULLIGAN_WIN_LOC_KEY = "loc_mulligan_player_first";
		public static string MULLIGAN_LOSE_LOC_KEY = "loc_mulligan_enemy_first";

        public static string AUTOPLAY_UNLOCK_STAGE_KEY = "autoplay_unlock_stage";

		public static string AUTOPLAY_ACTIVE_KEY = "autoplay_active";
		public static string AUTOPLAY_USE_SPELL_KEY = "autoplay_use_spell";

		public static string ESCALATING_SP_INCREASE_KEY = "loc_escalating_sp_increase";
		public static string ESCALATING_SP_DECREASE_KEY = "loc_escalating_sp_decrease";
		public static string ESCALATING_SP_VALUE_KEY = "loc_escalating_sp_value";

		public class AttackEffectKeys
		{
		    public const string FireAttackEffectKey = "default_attack_fire_affinity_ab";
		    public const string WaterAttackEffectKey = "default_attack_water_affinity_ab";
		    public const string EarthAttackEffectKey = "default_attack_earth_affinity_ab";
		    public const string NeutralAttackEffectKey = "default_attack_neutral_affinity_ab";
		}

		public enum BattleProgress
		{
		    None,
		    OnGoing,
		    Win_Player,
		    Win_Opponent
		}

	    /// <summary>
	    /// Values are set explicitly: PVP types occupy 0 to 3, non-PVP types start at 100, and NONE
	    /// is 1000. Because PVP_RANKED is 0, an uninitialised BattleType field reads as PVP_RANKED,
	    /// not NONE.
	    /// </summary>
	    public enum BattleType
		{
			NONE = 1000,
			PVP_RANKED = 0,			
			PVP_UNRANKED = 1,
			PVP_DIRECT = 2,
            PVP_GUILDWAR = 3,
			PVE = 100,
			TUTORIAL = 101,
            JSON_TEST = 102,
            CUSTOM_TEST = 103
		}

		/// <summary>
		/// Appends NegativeBattleBuffSuffix only for explicit negatives: ("poison", true) gives
		/// "poison_neg", and ("poison", false) returns "poison" unchanged.
		/// </summary>
		public static string EffectKeyWithSuffix(string effectKey, bool isExplicitNegative)
		{            
		    return effectKey + (!isExplicitNegative ? string.Empty : NegativeBattleBuffSuffix);
		}

		public const string NegativeBattleBuffSuffix = "_neg";

		/// <summary>
		/// {0} is the background id, so DEFAULT_BACKGROUND_ID gives "Battle/Backgrounds/0" here and
		/// "background_0_ab" in the name below.
		/// </summary>
		public const string BattleBackgroundAssetAssetPathWithoutFormat = "Battle/Backgrounds/{0}";
		public const string BattleBackgroundAssetAssetNameWithoutFormat = "background_{0}_ab";
		public const long DEFAULT_BACKGROUND_ID = 0;

		public const long NOT_AFFECTED_EFFECT_ID = 900;
		public const long MISS_EFFECT_ID = 902;
		public const long CRITICAL_EFFECT_ID = 903;

		public const long SKILL_ANIMATION_ID = 2000;
		public const long HIT_ANIMATION_ID = 1000;

		public const long IMMUNE_EFFECT_ID = 1000;
		public const long PHYSICAL_IMMUNE_EFFECT_ID = 1011;
		public const long MAGIC_IMMUNE_EFFECT_ID = 1012;

		public const int BASE_STAT_VALUE = 0;
		public const int INVALID_STAT_VALUE = -1;

		public const float LOADING_DELAY = 4f;
		public const int MAX_CARDS_PLAYER_PER_ROUND = 3;

		public enum PrimitiveSkillType
		{
			NONE = 0,
			DAMAGE_ABS = 1,
			BUFF = 2,
			CALC_DAMAGE = 3,
			CALC_HEAL = 4,
			DAMAGE_PERCENTAGE_CUR_HP = 5,
			DAMAGE_PERCENTAGE_MAX_HP = 6,
			HEAL_PERCENTAGE_CUR_HP = 7,
			HEAL_PERCENTAGE_MAX_HP = 8,
			REMOVE_BUFF = 9,
			SWAP_AFFINITY = 10,
			SWAP_CARD = 11,
			ADD_CARD = 12
		}

		/// <summary>
		/// Numbered independently of TargetType below, so the same kind can carry different numbers
		/// in the two enums: ENEMY is 8 here, while Enemy is 4 in TargetType.
		/// </summary>
		public enum SkillTargetType
		{
			NONE = 0,
			SELF = 1,
			SELF_DOUBLE = 2,
			SELF_PARTY = 3,
			SELF_MAX_STAT = 4,
			SELF_MIN_STAT = 5,
			SELF_POSITIONAL = 6,
			RANDOM_SELF = 7,
			ENEMY = 8,
			ENEMY_DOUBLE = 9,
			ENEMY_PARTY = 10,
			ENEMY_MAX_STAT = 11,
			ENEMY_MIN_STAT = 12,
			ENEMY_POSITIONAL = 13,
			RANDOM_ENEMY = 14,
			KEEP_LAST = 15,
            RANDOM_BATTLEFIELD = 16,
            RANDOM_BATTLEFIELD_DOUBLE = 17,
            RANDOM_BATTLEFIELD_TRIPLE = 18,
            RANDOM_TEAM = 19,
            RANDOM_TEAM_DOUBLE =20,
		}

		public static class BattleActions
		{
			public const string Attack = "atk";
			public const string Skill = "skill";
			public const string Buff = "buff";
		}

		public enum BattleSkillStates
		{
			None,
			Neutral,
			Skill_Ready,
			Skill_Armed,
			Skill_On_Board,
			Skill_Casted,
			Skill_On_Mulligan
		}

		public enum BattleBuffEffectOutcomeType
		{
			AUTOMATIC,
			POSITIVE,
			NEGATIVE
		}
		
		/// <summary>
		/// Members carry no explicit values, so each number is its position counted from 0;
		/// inserting or reordering members shifts the numbers of every member after it.
		/// </summary>
		public enum BuffEffectType
		{
			maxHp,
			atk,
			def,
			magAtk,
			magDef,
			speed,
			luck,
			silence,
			poison,
			regen,
			disable,
			unrecoverable,
			deathblow,
			immune,
			magImmune,
			blinded,
			sleeping,
			cursed,
			confused,
			doubleAtk,
			counter,
			absorb,
			resurrect,
			lure,
			quick,
			allAtkToAtk,
			allDefToDef,
			poison_flat
		}

		public enum BattleBuffEffectDurationType
		{
			ROUND,
			USE
		}

		public enum DamageType
		{
			PHYSICAL,
			MAGIC,
			CASTBUFF,
            BUFFDAMAGE
		}

		public enum TargetType
		{
			None = 0,
			Self = 1,
			SelfDouble = 2,
			SelfParty = 3,
			Enemy = 4,
			EnemyDouble = 5,
			EnemyParty = 6,
			RandomSelf = 7,
			RandomEnemy = 8,
			KeepTarget = 9
		}

		/// <summary>
		/// None is 0, so a default Team value means no team.
		/// </summary>
		public enum Team
		{
			None = 0,
			Player = 1,
			Enemy = 2
		}

		public enum CaptureState
		{
			None = 0,
			Success = 1,
			Fail = 2
		}

		public enum BattleUnitModeStates
		{
			Default,
			Blitz,
			Initiative
		}
	}
}
