/*
 * Gathers the stage module's sentinel values and limits, plus the enum codes for progress status,
 * cut-in kind and stage event kind.
 */
namespace BridaFen.Pulse.Domain.StageModule.Constants
{
    public class StageConstants
    {
        public const int INVALID_STAGE_ID = 0;
        public const long INVALID_STAGE_RANKING = -1;
        public const long INVALID_ENEMY_CHARACTER_STATS_ID = 0;
        public const int MAX_STAGE_RANKING = 3;
        public const long MIN_STAR_COUNT = 0;
        public const long NORMAL_DIFFICULTY = 1;

        /// <summary>
        /// LOCKED and UNLOCKED are negative and STARTED is 0, so any status of started or later has
        /// a value of 0 or above.
        /// </summary>
        public enum ProgressStatusType
        {
            LOCKED = -2,
            UNLOCKED = -1,
            STARTED = 0,
            CLEARED = 1,
            IN_PROGRESS = 2
        }

        public enum StageEventCutinType
        {
            NONE = 0,
            STAGE_WIN = 1,
            STAGE_WIN_RAIDING = 2,
            STAGE_LOSE = 3,
        }

        /// <summary>
        /// Codes fall into bands: 1 to 4 for the stage's own steps, 10 to 14 for reward-phase
        /// items, 20 for cut-in events, and 10000 upward for completion, final action and PvP
        /// outcomes.
        /// </summary>
        public enum StageEventType
        {
            NONE = 0,
            START_STAGE = 1,
            CLEAR_STAGE =2,
            FAIL_STAGE = 3,
            BATTLE = 4,
            // Reward
            REWARD_CUTIN = 10,
            CHARACTER_CUTIN = 11,
            RANDOM_DROP_CUTIN = 12,
            STAR_DIALOG = 13,
            CONTINUE_POPUP = 14,
            // Event
            CUTIN_EVENT = 20,
            STAGE_COMPLETE = 10000,
            PVP_WIN = 10001,
            PVP_FAIL = 10002,
            PVP_UNRANKED_WIN = 10003,
            PVP_UNRANKED_FAIL = 10004,
            STAGE_FINAL_ACTION = 10005,
            PVP_WAR_WIN = 10006,
            PVP_WAR_FAIL = 10007,
        }
    }
}
