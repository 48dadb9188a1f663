/*
 * Turns each local notification enum member into its name string once, when the type is first
 * used. For example, ENERGY_READY_LOCAL_NOTIFICATION holds "ENERGY_READY_LOCAL_NOTIFICATION".
 */
namespace BridaFen.Pulse.Domain.LocalNotificationsDataModule.Constants
{
    /// <summary>
    /// Local notifications types in string format
    /// </summary>
    public class LocalNotificationsTypesStr
    {
        /// <summary>
        /// These are static fields, not constants, because ToString on an enum is evaluated at run
        /// time; renaming an enum member changes the stored string.
        /// </summary>
        public static string ENERGY_READY_LOCAL_NOTIFICATION = LocalNotificationsTypes.ENERGY_READY_LOCAL_NOTIFICATION.ToString();
        public static string BATTLE_ENERGY_READY_LOCAL_NOTIFICATION = LocalNotificationsTypes.BATTLE_ENERGY_READY_LOCAL_NOTIFICATION.ToString();
        public static string DAILY_GACHA_READY_LOCAL_NOTIFICATION = LocalNotificationsTypes.DAILY_GACHA_READY_LOCAL_NOTIFICATION.ToString();
        public static string TUTORIAL_LOCAL_NOTIFICATION = LocalNotificationsTypes.TUTORIAL_LOCAL_NOTIFICATION.ToString();
        public static string MASTERY_LOCAL_NOTIFICATION = LocalNotificationsTypes.MASTERY_LOCAL_NOTIFICATION.ToString();
    }
}
