/*
 * Implicit members count on from the previous value: READY_FOR_BATTLE is 1, MULLIGAN 2,
 * LEADER_BOOST 101, SPELL_LEVEL_UP 104 and LOADING_STAGE_MAP 201. The rest are set explicitly.
 */
namespace BridaFen.Pulse.Domain.TutorialModule.Enums {

  public enum TutorialBattlePhase {
    NONE = 0,
    READY_FOR_BATTLE,
    MULLIGAN,
    PLAYER_DECISION = 4,
    CARD_RESOLUTION = 7,
    WAVE_END = 9,
    CAMERA_IN_POSITION = 99,
    SWORDS_AND_SHIELDS = 100,
    LEADER_BOOST,
    BATTLE_RESULTS,
    BATTLE_EXIT,
    SPELL_LEVEL_UP,
    LOADING_WORLD_MAP = 200,
    LOADING_STAGE_MAP,
    LOADING_GACHA_LIST = 203,
    LOADING_GACHA_DETAILS = 204,
    GACHA_SUCCESS = 205,
    LOADING_DECKS = 206,
    INITIAL_DOWNLOAD_COMPLETE = 300
  }

  
}
