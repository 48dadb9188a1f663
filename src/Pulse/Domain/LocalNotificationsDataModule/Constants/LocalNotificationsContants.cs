/*
 * Holds fixed values for local notifications: an offer id, a localization key for the title, and
 * the key names used to read notification settings from the key value service.
 */
namespace BridaFen.Pulse.Domain.LocalNotificationsDataModule.Constants
{
    /// <summary>
    /// Important constants
    /// </summary>
    public class LocalNotificationsContants
    {
        public const int DAILY_GACHA_OFFER_ID = 1;
        public const string LOCAL_NOTIFICATION_TITLE_KEY = "loc_local_notification_title";

        /**
         * Keys to read confog data from Key Value service
         */
        public const string LOCAL_NOTIFICATION_ENABLED_KEY = "local_notification_enabled";
        /// <summary>
        /// Energy and battle energy each have three keys: local enabled, threshold and popup
        /// enabled. Daily gacha and tutorial have only an enabled key, and mastery has local and
        /// popup enabled keys.
        /// </summary>
        public const string ENERGY_LOCAL_NOTIFICATION_ENABLED_KEY = "energy_local_notification_enabled";
        public const string ENERGY_LOCAL_NOTIFICATION_THRESHOLD_KEY = "energy_notification_threshold";
        public const string ENERGY_POPUP_NOTIFICATION_ENABLED_KEY = "energy_popup_notification_enabled";
        public const string BATTLE_ENERGY_LOCAL_NOTIFICATION_ENABLED_KEY = "battle_local_notification_enabled";
        public const string BATTLE_ENERGY_LOCAL_NOTIFICATION_THRESHOLD_KEY = "battle_energy_notification_threshold";
        public const string BATTLE_ENERGY_POPUP_NOTIFICATION_ENABLED_KEY = "battle_popup_notification_enabled";
        public const string DAILY_GACHA_LOCAL_NOTIFICATION_ENABLED_KEY = "daily_gacha_local_notification_enabled";
        public const string TUTORIAL_LOCAL_NOTIFICATION_ENABLED_KEY = "tutorial_local_notification_enabled";
        public const string MASTERY_LOCAL_NOTIFICATION_ENABLED_KEY = "mastery_local_notification_enabled";
        public const string MASTERY_POPUP_NOTIFICATION_ENABLED_KEY = "mastery_popup_notification_enabled";
    }
}
