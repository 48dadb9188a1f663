/*
 * Holds fixed names, ids and limits for battle animation: animator state names, effect resource
 * paths, UI layer names, and format strings for skill cut-ins and colored text.
 */
using UnityEngine;

namespace BridaFen.Pulse.Domain.BattleModule.Constants
{
	public class BattleAnimationConstants
	{
		public const int LEADER_SLOT_POSITION = 0;
		
		/// <summary>
		/// BattleAnimationFactory starts a new effect group once a group already holds this many
		/// effects.
		/// </summary>
		public const int MAX_UNITS_PER_GROUP_VFX = 3;
		public const bool SHOW_CAMERA_ANIMATION = true;

		public const long INVALID_BATTLE_VISUAL_EFFECT_ID = 0L;
		public const long INVALID_ANIMATION_HANDLER_ID = 0L;
		public const long INVALID_ANIMATION_ID = 0L;
		/// <summary>
		/// -1 lies below every group number BattleAnimationFactory assigns, since its counter
		/// starts at -1 and is raised before use, so the first real group is 0.
		/// </summary>
		public const int INVALID_EFFECT_GROUP = -1;
		public const int INVALID_SKILL_CUT_IN_ID = 0;

		public const string BATTLE_UNIT_PLAYER_ANIMATION_STATE_ATTACK = "atk_regular_player";
		public const string BATTLE_UNIT_ENEMY_ANIMATION_STATE_ATTACK = "atk_regular_enemy";

		public const string BATTLE_UNIT_PLAYER_ANIMATION_STATE_DODGE = "miss_regular_player";
		public const string BATTLE_UNIT_ENEMY_ANIMATION_STATE_DODGE = "miss_regular_enemy";

        public const string ATTACK_EFFECT_SUFFIX_RIGHT = "_right";
		public const string ATTACK_EFFECT_SUFFIX_LEFT = "_left";

		public const string SKILL_EFFECT_SUFFIX_HEAL = "heal";

        public const string EFFECT_DEATH_RES_PATH = "DeathEffect";
		public const string EFFECT_CARD_HP_RES_PATH = "CardHpEffect";
		public const string SKILL_RESTRICTION_RES_PATH = "SkillRestrictionEffect";
        
		public const string DAMAGE_PERCENTAGE_DESCRIPTOR = "damage_percent";
		public const string VFX_SUFFIX = "vfx";		

		public const string WORLD_SPACE_UI_LAYER_NAME = "WorldSpaceUI";
		public const string OVERLAY_UI_LAYER_NAME = "OverlayUI";
		
		public const string SKILL_CUT_IN_EFFECT_SUFFIX = "_skill_cut_in";
		/// <summary>
		/// Used as a string.Format pattern; {0} is filled in to form the effect name.
		/// </summary>
		public const string SKILL_CUT_IN_SPECIAL_EFFECT_NAME_WITHOUT_FORMAT = "spell_max_level_{0}";
		public const string SKILL_CUT_IN_LEVEL_LABEL_KEY = "loc_spell_cut_in_level";
		
		/// <summary>
		/// Rich-text color wrapper: {0} takes the color and {1} the text, so red and 12 give
		/// &lt;color=red&gt;12&lt;/color&gt;.
		/// </summary>
		public const string COLOR_RICH_TEXT_TAG = "<color={0}>{1}</color>";
	}
}
