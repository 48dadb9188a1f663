/*
 * One scene request: its name, an optional data payload, the history mode and the action on the
 * current scene.
 */
namespace BridaFen.MVP.Scenes.Messages
{
    public interface ISceneRequestModel
    {
        string SceneName { get; }

        bool ContainsData { get; }

        object Data { get; }

        ActionOnCurrentScene ForCurrentScene { get; }

        SceneRequestType RequestType { get; }
    }
}
