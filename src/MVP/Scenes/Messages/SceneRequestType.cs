namespace BridaFen.MVP.Scenes.Messages
{
    /// <summary>
    /// Controls the mode of handling the scene history
    /// </summary>
    public enum SceneRequestType
    {
        /// <summary>
        /// Push a new scene the history and close the current one unless stated otherwise
        /// </summary>
        Push,
        
        /// <summary>
        /// Push a new scene the history and leave the current one unchanged (regardless of the current action on scene request)
        /// </summary>
        PushAndStay,
        
        /// <summary>
        /// The new scene request will be pushed to the history, while cleaning it. Useful for clearing and setting history
        /// </summary>
        PushAndClearStack,
        
        /// <summary>
        /// Pop tells the scene manager to remove a scene from the history and make it the current instance/make the next one in line
        /// </summary>
        Pop,
        
        /// <summary>
        /// PopUntil does the same as Pop, but will allow to go a few step down the history. If a scene is not found, it will return a different response
        /// </summary>
        PopUntil,

        /// <summary>
        /// A scene request's plain default: pushed like any request that is not a pop
        /// </summary>
        Standard,
    }
}
