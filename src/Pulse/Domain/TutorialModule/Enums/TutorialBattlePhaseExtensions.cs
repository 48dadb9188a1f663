/*
 * Two extension predicates decide, per phase, whether input is blocked on entering that phase and
 * on leaving it. Both switches currently list the same ten phases: READY_FOR_BATTLE,
 * CAMERA_IN_POSITION, SWORDS_AND_SHIELDS, LEADER_BOOST, the world map, stage map, gacha list and
 * gacha details loads, GACHA_SUCCESS and LOADING_DECKS.
 */
namespace BridaFen.Pulse.Domain.TutorialModule.Enums
{
    public static class TutorialBattlePhaseExtensions
    {
        public static bool IsInputBlockedBeforeEnter(this TutorialBattlePhase phase)
        {
            switch (phase)
            {
                case TutorialBattlePhase.READY_FOR_BATTLE:
                case TutorialBattlePhase.CAMERA_IN_POSITION:
                case TutorialBattlePhase.SWORDS_AND_SHIELDS:
                case TutorialBattlePhase.LEADER_BOOST:
                case TutorialBattlePhase.LOADING_WORLD_MAP:
                case TutorialBattlePhase.LOADING_STAGE_MAP:
                case TutorialBattlePhase.LOADING_GACHA_LIST:
                case TutorialBattlePhase.LOADING_GACHA_DETAILS:
                case TutorialBattlePhase.GACHA_SUCCESS:
                case TutorialBattlePhase.LOADING_DECKS:
                    return true;
                // Any other value is not blocked, including NONE, BATTLE_START, VICTORY and values
                // cast from an out-of-range number.
                default:
                    return false;
            }
        }

        /// <summary>
        /// This list is separate from the one in IsInputBlockedBeforeEnter, so a phase added to
        /// only one switch changes only that check.
        /// </summary>
        public static bool IsInputBlockedBeforeExit(this TutorialBattlePhase phase)
        {
            switch (phase)
            {
                case TutorialBattlePhase.READY_FOR_BATTLE:
                case TutorialBattlePhase.CAMERA_IN_POSITION:
                case TutorialBattlePhase.SWORDS_AND_SHIELDS:
                case TutorialBattlePhase.LEADER_BOOST:
                case TutorialBattlePhase.LOADING_WORLD_MAP:
                case TutorialBattlePhase.LOADING_STAGE_MAP:
                case TutorialBattlePhase.LOADING_GACHA_LIST:
                case TutorialBattlePhase.LOADING_GACHA_DETAILS:
                case TutorialBattlePhase.GACHA_SUCCESS:
                case TutorialBattlePhase.LOADING_DECKS:
                    return true;
                default:
                    return false;
            }
        }
    }
}
