/*
 * Shared PvP settings: season open and close codes, the connection and battle state enum, timing
 * limits, hand size, energy costs, wave count, turn-index markers and the names of data stream
 * events. Most values are static fields that are not readonly, so any code can reassign them at
 * runtime. Only HAND_CARD_COUNT, the storage key and the event names are compile-time constants.
 */
namespace BridaFen.Pulse.Domain.PvpModule.Constants
{
    public class PvpConstants
    {
        public enum PvpSeasonStat { OPEN = 1, CLOSE = 2 }

        public enum PvpState
        {
            /// <summary>
            /// NONE is 0 and each later member counts up by one, so DISCONNECTED is 1 and
            /// WAITING_FOR_FORFEIT is 14. Inserting or reordering members changes the number behind
            /// every later state.
            /// </summary>
            NONE = 0,
            DISCONNECTED,
            CONNECTING,
            CONNECTED,
            GAME_READY,
            MULLIGAN_START,
            MULLIGAN_END,
            ROUND_READY,
            UNIT_CHOSEN,
            ROUND_RESULT,
            NEXT_SKIRMISH,
            BATTLE_END,
            ABANDON,
            TIMEOUT,
            WAITING_FOR_FORFEIT
        }

        public static float TIMEOUT_PVP_SECONDS = 120f;
        public static int WAIT_FOR_REQUEST_TIME = 100;
        public static float AUTOPLAY_WAIT_AFTER_PAUSE_TIME = 3f;
        public static float TIMEOUT_CARD_SELECTION_SECONDS = 10f;
        public static float TIMEOUT_MULLIGAN_SECONDS = 10f;
        public const int HAND_CARD_COUNT = 3;
        public const string PVP_MENU_TYPE_STORAGE_KEY = "pvp_menu_type_storage_key";

        public static Const.DeckSize DECK_SIZE = Const.DeckSize.Medium;

        public static int RANKED_ENERGY_COST = 1;
        /// <summary>
        /// With no initializer this defaults to 0.
        /// </summary>
        public static int UNRANKED_ENERGY_COST;

        public static int MAX_WAVES = 3;

        /// <summary>
        /// With no initializer this defaults to 0.
        /// </summary>
        public static int INVALID_PVP_SEASON_ID;
        public static int BATTLE_BACKGROUND_ID = 3;

        /// <summary>
        /// -1 marks a turn index that has not been set yet; INITIAL_TURN_INDEX below has no
        /// initializer, so it defaults to 0.
        /// </summary>
        public static int NOT_INITIALIZED_TURN_INDEX = -1;
        public static int INITIAL_TURN_INDEX;

        public static float GO_TO_BATTLE_WAIT_TIME = 2f;

        public static string END_GAME_CHAT_BROADCAST_COLOR = "9DE95AFF";
        public static string END_GAME_BROADCAST_LOC_KEY = "loc_chat_broadcast_direct_pvp_victory";

        /// <summary>
        /// Lower-case string names for stream events; only TIMEOUT uses an upper-case member name.
        /// </summary>
        public class PvpDataStreamEvents
        {
            public const string Connection = "connection";
            public const string Canceled = "canceled";
            public const string GameReady = "game-ready";
            public const string Mulligan = "mulligan";
            public const string Mulliganed = "mulliganed";
            public const string RoundReady = "round-ready";
            public const string Action = "action";
            public const string RoundResult = "round-result";
            public const string NextSkirmish = "next-skirmish";
            public const string EndGame = "end-game";
            public const string AbandonGame = "abandon-game";
            public const string Emotion = "emotion";
            public const string TIMEOUT = "timeout";
        }
    }
}
