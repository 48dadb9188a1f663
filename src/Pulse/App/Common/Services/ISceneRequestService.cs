/*
 * Declares builders of scene request models, generic over the SceneRequestModel subtype the caller
 * asks for.
 */
using BridaFen.MVP.Scenes.Messages;

namespace BridaFen.Pulse.App.Common.Services
{
    public interface ISceneRequestService
    {
        /// <summary>
        /// Scene arguments are an untyped params object array; the next overload omits the
        /// SceneRequestType, and the third takes the arguments as one string.
        /// </summary>
        T BuildSceneRequestModel<T>(string sceneName, SceneRequestType type, params object[] args) where T : SceneRequestModel;

        T BuildSceneRequestModel<T>(string sceneName, params object[] args) where T : SceneRequestModel;

        T BuildSceneRequestModelFromString<T>(string sceneName, SceneRequestType type, string modelString) where T : SceneRequestModel;
    }
}
