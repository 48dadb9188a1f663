namespace BridaFen.MVP.ResourceLoader.Messages
{
    /// <summary>
    /// Represents different state of resource unloading
    /// </summary>
    public enum UnloadState
    {
        /// <summary>
        /// No state
        /// </summary>
        None,

        /// <summary>
        /// The unloading request has been acknowledged and started
        /// </summary>
        Acknowledge,

        /// <summary>
        /// The resource is in the process of unloading
        /// </summary>
        Unloading,

        /// <summary>
        /// The resource has been unloaded
        /// </summary>
        Unloaded,

        /// <summary>
        /// The request has been empty
        /// </summary>
        NullRequest,

        /// <summary>
        /// Requested resource is unknown or missing
        /// </summary>
        UnknownResource,

        /// <summary>
        /// Requested resource type is not supported
        /// </summary>
        UnsupportedType,

        /// <summary>
        /// The resource has already been unloaded
        /// </summary>
        AlreadyUnloaded,

        /// <summary>
        /// An unrecoverable error in the middleware or infrastructure
        /// </summary>
        Error,
    }
}
