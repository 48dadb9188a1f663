namespace BridaFen.MVP.ResourceLoader.Messages
{
    /// <summary>
    /// Represents different state of resource loading
    /// </summary>
    public enum LoadState
    {
        /// <summary>
        /// No state
        /// </summary>
        None,

        /// <summary>
        /// The loading request has been acknowledged and started
        /// </summary>
        Acknowledge,

        /// <summary>
        /// The resource is in the process of loading
        /// </summary>
        Loading,

        /// <summary>
        /// The resource has been loaded
        /// </summary>
        Loaded,

        /// <summary>
        /// The resource has already been loaded
        /// </summary>
        AlreadyLoaded,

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
        /// An unrecoverable error in the middleware or infrastructure
        /// </summary>
        Error,
    }
}
