namespace BridaFen.MVP.Popups.Messages
{
    /// <summary>
    /// Specifies the kind of background blocker shown behind a popup.
    /// </summary>
    public enum BlockerType
    {
        /// <summary>
        /// No blocker
        /// </summary>
        None,

        /// <summary>
        /// Blocks input behind the popup
        /// </summary>
        Blocker,

        /// <summary>
        /// Closes the popup when clicked
        /// </summary>
        CloseOnClick,
    }
}
