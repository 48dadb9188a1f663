/*
 * Lists the tutorial phases. NONE is pinned to 0 and is the enum's default value. The other
 * members take 1 through 25 in declared order, so inserting or reordering a member shifts the
 * number of every later phase.
 */
namespace BridaFen.Pulse.Domain.TutorialModule.Enums
{
    public enum TutorialBattlePhase
    {
        NONE = 0,
        BATTLE_PREP_and_BOARD,
        CAMERA_IN_POSITION,
        SWORDS_AND_SHIELDS,
        READY_FOR_BATTLE,
        BATTLE_START,
        GROGROK_DIED_FIRST_ENEMY_TURN_PAUSED,
        GROGROK_DIED_FIRST_ENEMY_TURN_ADVANCED,
        GROGROK_DIED_SECOND_ENEMY_TURN_PAUSED,
        GROGROK_DIED_SECOND_ENEMY_TURN_ADVANCED,
        LEADER_BOOST,
        VICTORY,
        BATTLE_PREP_and_BOARD_RR,
        LOADING_WORLD_MAP,
        LOADING_STAGE_MAP,
        FIRST_GACHA,
        WATCH_GACHA_RESULT,
        LOADING_GACHA_LIST,
        LOADING_GACHA_DETAILS,
        SELECT_GACHA_COIN,
        GACHA_SUCCESS,
        GACHA_REVEAL_TIER_3,
        COLLECT_GACHA_CARDS,
        DIALOG_MAT_SILLY_THE_TUTORIAL_IS_OVE,
        LOADING_DECKS,
        LAST_STEP
    }
}
