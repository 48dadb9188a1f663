/*
 * Gathers guild war constants: -1 sentinels, state and UI enums, a polling-frequency key with a
 * float default, and fixed navigation flags for the guild war scene. These are public const
 * values, so they are compiled into every caller, and changing one needs callers to be rebuilt to
 * take effect.
 */
using BridaFen.MVP.Scenes.Messages;

namespace BridaFen.Pulse.Domain.GuildWarModule.Constants {
    public static class GuildWarConstants {
        /// <summary>
        /// Compare against these named sentinels rather than a literal -1, so that a change stays
        /// in one place.
        /// </summary>
        public const long INVALID_GUILD_WAR_ID = -1;
        public const long INVALID_GUILD_WAR_EP = -1;

        /// <summary>
        /// Values are explicit, so reordering members keeps their numbers; NONE is 0, which makes
        /// it the default for uninitialized fields.
        /// </summary>
        public enum GuildWarState {
            NONE = 0,
            READY = 1,
            NOT_ENOUGH_MEMBERS = 2,
            NOT_ENOUGH_ACTIVE_MEMBERS = 3,
            NO_GUILD = 4,
            MATCH_NOT_FOUND = 5
        }

        /// <summary>
        /// GAMER is 0, so an uninitialized GuildIndex reads as GAMER, not NONE.
        /// </summary>
        public enum GuildIndex {
            GAMER = 0,
            OPPONENT = 1,
            NONE = 2
        }

        public enum SceneTabs {
            BATTLE = 0,
            GUILD = 1,
            OPPONENT = 2
        }

        public enum GuildWarHeaderStates {
            NO_WAR = 0,
            WAR_NOT_OK = 1,
            WAR_ACTIVE = 2,
            WAR_FINISHED = 3
        }

        public enum GuildWarHeaderGuildHighlightStates {
            NORMAL = 0,
            HIGHLIGHT_GUILD = 1,
            HIGHLIGHT_OPPONENT = 2
        }

        public enum GuildWarHeaderResultStates {
            NONE = 0,
            PLAYER_GUILD_WINS = 1,
            OPPONENT_GUILD_WINS = 2
        }

        public enum GuildWarHeaderBonusStates {
            INACTIVE = 0,
            ACTIVE = 1,
            CLAIMED_BY_PLAYER_GUILD = 2,
            CLAIMED_BY_OPPONENT_GUILD = 3
        }

        public enum GuildWarTimerStates {
            HIDDEN = 0,
            PRE_STARTED_STATE = 1,
            STARTED_NORMAL = 2,
            STARTED_CAUTION = 3,
            FINISHED = 4
        }

        /// <summary>
        /// Changing this string changes which key-value entry callers read.
        /// </summary>
        public static class ValueKeys {
            public const string SCENE_REFRESH_POLLING_FREQUENCY = "guild_war_scene_polling_frequency";
        }

        /// <summary>
        /// Declared as float literals; no unit is fixed here.
        /// </summary>
        public const float DEFAULT_SCENE_REFRESH_POLLING_FREQUENCY = 30f;
        public const float TIMEOUT_JITTER = 1f;

        /// <summary>
        /// Fixed header, footer and button visibility, and the action applied to the current scene,
        /// used when navigating.
        /// </summary>
        public static class NavigationSceneParams {
            public const bool SHOW_HEADER = true;
            public const bool SHOW_BACK_BUTTON = true;
            public const bool SHOW_FOOTER = false;
            public const bool SHOW_MENU_BUTTON = false;
            public const bool SHOW_QUEST_BUTTON = true;
            public const ActionOnCurrentScene ACTION_ON_CURRENT_SCENE = ActionOnCurrentScene.DisableAll;
        }
    }
}
