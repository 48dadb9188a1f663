namespace BridaFen.MVP.Scenes.Messages
{
    /// <summary>
    /// States a scene request passes through, followed by the failure results NullRequest,
    /// UnknownScene and Error. The lifecycle runs loading, initializing, ready, and later
    /// reloading, deinitializing and unloading.
    /// </summary>
    public enum SceneResponseState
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
        /// Initializing complete
        /// </summary>
        Initialized,

        /// <summary>
        /// Is ready and loaded all data
        /// </summary>
        Ready,
        
        /// <summary>
        /// Reloading started
        /// </summary>
        Reloading,
        
        /// <summary>
        /// Reloading completed
        /// </summary>
        Reloaded,
        
        /// <summary>
        /// Deinitializing in progress
        /// </summary>
        Deinitializing,

        /// <summary>
        /// Unloading in progress
        /// </summary>
        Unloading,
        
        /// <summary>
        /// Unloading completed
        /// </summary>
        Unloaded,

        /// <summary>
        /// Request was null
        /// </summary>
        NullRequest,

        /// <summary>
        /// Scene not found
        /// </summary>
        UnknownScene,
        
        /// <summary>
        /// Unrecoverable error
        /// </summary>
        Error,
    }
}
