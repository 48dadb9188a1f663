namespace BridaFen.MVP.Scenes.Messages
{
    /// <summary>
    /// This enum defines an action upon the current scene while performing other scene requests
    /// </summary>
    public enum ActionOnCurrentScene
    {
        /// <summary>
        /// Leaves the current scene untouched.
        /// </summary>
        None,
        
        /// <summary>
        /// Destroy the current scene (not to confuse with Close scene!)
        /// </summary>
        Destroy,
        
        /// <summary>
        /// Disable the current scene (not to confuse with Close scene!)
        /// </summary>
        Disable,
        
        /// <summary>
        /// All Scene History scenes gets disabled (without removal from the history!), also making current scene disabled.
        /// Only handled, if the request operates in a regular "scene handling" mode.
        /// </summary>
        DisableAll,
        
        /// <summary>
        /// All Scene History scenes gets destroyed (without removal from the history!), also making current scene destroyed.
        /// Only handled, if the request operates in a regular "scene handling" mode.
        /// </summary>
        DestroyAll,
        
        /// <summary>
        /// All Scene History and the current scene gets destroyed (without removal from the history!).
        /// This options always being handled, no matter how the manager is operating.
        /// </summary>
        ForceDestroyAll,
    }
}
