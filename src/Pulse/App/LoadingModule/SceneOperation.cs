using BridaFen.MVP.Scenes.Messages;

namespace BridaFen.Pulse.App.LoadingModule
{
    public enum SceneOperation
    {
        /// <summary>
        /// No transition.
        /// </summary>
        None = 0,

        /// <summary>
        /// Destructive - Destroy scene instances in stack and load new scene
        /// </summary>
        Load,
        /// <summary>
        /// Stateful - Keep scene instances of all scenes in stack, add new scene to end of stack
        /// </summary>
        Push,
        /// <summary>
        /// Stateful - Keep scene instances of all scenes in stack, remove last scene in stack
        /// </summary>
        Pop,
        /// <summary>
        /// Stateful - Keep scene instances of all scenes in stack, remove all scenes until a certain scene is last in stack
        /// </summary>
        PopUntil,
        /// <summary>
        /// Stateful (Optional Destructive) - Pop and then Push to reset scene state, or just reload the scene, (Optional): You can also destroy the scene state
        /// </summary>
        Reload,

        /// <summary>
        /// This is used when the MVP scene request is processed, but there is no transition (i.e. the event just closes
        /// a popup that was pushed as an intermediary by the previous scene you were on, since detecting that
        /// there is no need for transition is difficult for popups)
        /// </summary>
        RequestFinished
    }
}
