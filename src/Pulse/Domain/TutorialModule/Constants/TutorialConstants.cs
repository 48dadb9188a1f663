using System.Collections.Generic;

namespace BridaFen.Pulse.Domain.TutorialModule.Constants
{
    /// <summary>
    /// Constants related with the Tutorial Model
    /// </summary>
    public static class TutorialConstants
    {
        /// <summary>
        /// Format of the sequence name
        /// </summary>
        /// <param name="sequenceId">The sequence id to be formatted in text</param>
        /// <returns></returns>
        public static string SequenceNameFormat(long sequenceId)
        {
            return string.Format("Sequence_{0}", sequenceId);
        }

        /// <summary>
        /// Format of the step name
        /// </summary>
        /// <param name="idx">The idx related with the step order</param>
        /// <param name="stepId">The sequence id the step is related to</param>
        /// <returns></returns>
        public static string StepNameFormat(int idx, long stepId)
        {
            // For example, idx 2 and stepId 5 gives "Step_2_5".
            return string.Format("Step_{0}_{1}", idx, stepId);
        }

        /// <summary>
        /// Tag to be used in the logs
        /// </summary>
        public const string LogTag = "[Tut]";

        /// <summary>
        /// Separator character in the tutorial steps' params
        /// </summary>
        public const char TUTORIAL_PARAMS_SEPARATOR = ',';

        /// <summary>
        /// Difficulty to be used when forcing the Battle Prep for the tutorial
        /// </summary>
        public static int TutorialDifficulty = 1;

        /// <summary>
        /// Whether the tutorial battle is a raid
        /// </summary>
        public static bool TutorialIsRaiding = false;

        /// <summary>
        /// Tutorial stage alt mode
        /// </summary>
        public static int TutorialStageAltMode = 0;

        /// <summary>
        /// Region Id to be attached to the Stage selected
        /// </summary>
        public static long TutorialRegionId = 1001;

        /// <summary>
        /// Sequence IDs after the Gacha Tutorial (1st Gacha)
        /// </summary>
        public static List<long> GachaSequenceIds = new List<long>{ 11, 13, 14 };

        /// <summary>
        /// When forcing an Enemy Card to use, this is the amount
        /// Somewhat a Magic Number, to have space to put it at End Turn
        /// </summary>
        public static int AFTER_GACHA_CARD_COUNT = 15;

        /// <summary>
        /// Time to wait for buttons to be created
        /// </summary>
        public static float WaitForButtonCreationInterval = 3.0f;

        /// <summary>
        /// States of the CardDetails View
        /// </summary>
        public enum CardDetailsState
        {
            NONE = -1,
            STATS,
            SPELLS,
            RUNES,
            ESSENCES
        }

        public static class GameObjectNames
        {
            public const string PlayerHandSlots = "PlayerHandSlots";
        }

        /// <summary>
        /// Reference keys to not break with future changes
        /// </summary>
        public static class ReferenceKeys
        {
            public const string MovieController = "movie_controller";
            public const string PauseButton = "battle_pause_button";
            public const string ArmSkillButton = "active_skill_button";
            public const string LeaderSkillController = "leader_skill_effect";
            public const string StartBattleButton = "battle_prep_fight_button";
            public const string PlayerHandSlot = "player_card_slot";
            public const string EnemyPartialTag = "enemy_";
            public const string AutoDeckOption = "deck_auto_select_any";
            private const string RegionNodeFormat = "region_node_{0}";
            private const string StageNodeFormat = "stage_node_{0}";
            private const string GachaListButtonFormat = "gacha_list_button_{0}";
            private const string GachaPurchasButtonFormat = "gacha_purchase_button_{0}";
            private const string DeckButtonFormat = "deck_tab_{0}";

            /// <summary>
            /// The index is zero-based while the names are one-based. For example, idx 0 gives
            /// "region_node_1".
            /// </summary>
            public static string RegionNode(int idx)
            {
                return string.Format(RegionNodeFormat, idx + 1);
            }

            /// <summary>
            /// Unlike the other helpers, the stage node uses idx as is, with no +1.
            /// </summary>
            public static string StageNode(int idx)
            {
                return string.Format(StageNodeFormat, idx);
            }

            /// <summary>
            /// The display order is inserted unchanged, not offset.
            /// </summary>
            public static string GachaListButton(int displayOrder)
            {
                return string.Format(GachaListButtonFormat, displayOrder);
            }

            /// <summary>
            /// idx 0 gives "gacha_purchase_button_1".
            /// </summary>
            public static string GachaPurchasButton(int idx)
            {
                return string.Format(GachaPurchasButtonFormat, idx + 1);
            }

            public static string DeckButton(int idx)
            {
                return string.Format(DeckButtonFormat, idx + 1);
            }
        }

        /// <summary>
        /// Tutorial step ids
        /// </summary>
        public static class Steps
        {
            /// <summary>
            /// Step id of the spell preparation tutorial
            /// </summary>
            public const long SPELL_PREP_TUTORIAL_STEP = 201010;
        }
    }
}
