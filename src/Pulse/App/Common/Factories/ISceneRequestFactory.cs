/*
 * Builds scene request models of a caller-chosen SceneRequestModel subtype, either from loose
 * arguments or from one model string.
 */
using BridaFen.MVP.Scenes.Messages;

namespace BridaFen.Pulse.App.Common.Factories
{
    public interface ISceneRequestFactory
    {
        T BuildSceneRequestModel<T>(string sceneName, SceneRequestType type, params object[] args)
            where T : SceneRequestModel;

        T BuildSceneRequestModelFromString<T>(string sceneName, SceneRequestType type, string modelString)
            where T : SceneRequestModel;
    }
}
