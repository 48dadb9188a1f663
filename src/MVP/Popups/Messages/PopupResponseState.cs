namespace BridaFen.MVP.Popups.Messages
{
    /// <summary>
    /// Specifies the result of popup state change.
    /// </summary>
    public enum PopupResponseState
    {
        /// <summary>
        /// No states
        /// </summary>
        None,

        /// <summary>
        /// State change was acknowledged
        /// </summary>
        Acknowledge,

        /// <summary>
        /// Loading in progress
        /// </summary>
        Loading,

        /// <summary>
        /// Loading complete
        /// </summary>
        Loaded,

        /// <summary>
        /// Initializing in progress
        /// </summary>
        Initializing,

        /// <summary>
        /// Is ready and loaded all data
        /// </summary>
        Ready,

        /// <summary>
        /// Request was null
        /// </summary>
        NullRequest,

        /// <summary>
        /// Popup not found
        /// </summary>
        UnknownPopup,

        /// <summary>
        /// Unrecoverable error
        /// </summary>
        Error,
    }
}
