using System;
using System.Linq;

namespace BridaFen.Pulse.Domain.ErrorModule.Constants
{
    /// <summary>
    /// Error Constants class, it is used to standardize the error handling routines.
    /// This class contains a different categories of constants:
    ///     [1] Error Actions
    ///     [2] Error Codes
    /// </summary>
    public class ErrorConstants
    {
        #region Constants
        /// <summary>
		/// Enum with the complete set of error actions
		/// </summary>
        public enum ErrorAction
        {
            /// <summary>
            /// Actions are stored as int on IErrors; these values must match the master-data error
            /// entries.
            /// </summary>
            NONE                    = -99,  // When this set of actions is applied no action is taken
            SHOW_POPUP              = -1,   // default, Shows a popup, that displays the error
            RESTART_APP             =  0,   // Restarts the client
            SHOW_GAME_PAGE          =  1,   // Goes to the game page in the client
            DOWNLOAD_DM             =  2,   // Goes to a DM download screen.
            RETRY_POPUP			    =  3,   // Stores the error and processes it after the next retry button is clicked, usually called from a silence error
            SILENT_ERROR            = 99    // Don't show any message to the user and retry the operation after a short time.
        }

        /// <summary>
        /// Codes looked up in master data; if no entry exists, a default popup error carrying the
        /// given message is created.
        /// </summary>
        public const int START_ERROR_CODE       = 1011001;
        public const int INVITE_ERROR_CODE      = 1012001;
        public const int EVENT_EXPIRED_ERROR_CODE = 1013001;
        public const int LOAD_DATA_ERROR_CODE   = 1014001;
        public const int WALLET_SYNC_ERROR_CODE = 1015001;
        public const int NOT_ENOUGH_FOUNDS_ERROR_CODE = 1003004;

        /// <summary>
        /// Differs in size from the seven-digit codes around it; the lookup uses it as written.
        /// </summary>
        public const int TRANSACTION_ERROR_CODE     = 90001;

        public const int CHAT_JOIN_ERROR_CODE = 1040001;

        public const int GUILD_WAR_LOCK_ERROR_CODE = 1050001;
        public const int GUILD_WAR_NOT_ACTIVE_ERROR_CODE = 1050002;
        public const int GUILD_WAR_NOT_FOUND_ERROR_CODE = 1050003;

        /// <summary>
        /// How many times a ping is retried before giving up.
        /// </summary>
        public const int PING_MAX_RETRIES = 3;
        #endregion
    }
}
