namespace BridaFen.Pulse.Domain.LocalNotificationsDataModule.Constants {
    /// <summary>
    /// Starts at 1, so the default value 0 names no member; later members count up implicitly,
    /// which means inserting one renumbers those after it.
    /// </summary>
    public enum LocalNotificationsTypes {
        ENERGY_READY_LOCAL_NOTIFICATION = 1,
        BATTLE_ENERGY_READY_LOCAL_NOTIFICATION,
        DAILY_GACHA_READY_LOCAL_NOTIFICATION,
        TUTORIAL_LOCAL_NOTIFICATION,
        MASTERY_LOCAL_NOTIFICATION
    }

    /// <summary>
    /// Also starts at 1 and counts up implicitly, so 0 names no popup type.
    /// </summary>
    public enum LocalNotificationsPopupTypes {
        ENERGY_READY_LOCAL_NOTIFICATION_POPUP = 1,
        BATTLE_ENERGY_READY_LOCAL_NOTIFICATION_POPUP,
        MASTERY_LOCAL_NOTIFICATION_POPUP
    }
}
