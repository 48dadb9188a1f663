/*
 * Builds scene request models of a caller-chosen SceneRequestModel subtype by forwarding to the
 * injected factory. One overload fixes the request type to Push, and another builds the model from
 * a string.
 */
using BridaFen.MVP.Scenes.Messages;
using BridaFen.Pulse.App.Common.Factories;

namespace BridaFen.Pulse.App.Common.Services
{
    public class SceneRequestService : ISceneRequestService
    {
        private ISceneRequestFactory _sceneRequestFactory;

        /// <summary>
        /// The constructor is private, so other classes cannot create instances with new. The
        /// factory is stored without a null check.
        /// </summary>
        private SceneRequestService(ISceneRequestFactory sceneRequestFactory)
        {
            _sceneRequestFactory = sceneRequestFactory;
        }

        public T BuildSceneRequestModel<T>(string sceneName, SceneRequestType type, params object[] args) where T : SceneRequestModel
        {
            return _sceneRequestFactory.BuildSceneRequestModel<T>(sceneName, type, args);
        }

        /// <summary>
        /// Shorthand for the first overload with SceneRequestType.Push.
        /// </summary>
        public T BuildSceneRequestModel<T>(string sceneName, params object[] args) where T : SceneRequestModel
        {
            return _sceneRequestFactory.BuildSceneRequestModel<T>(sceneName, SceneRequestType.Push, args);
        }

        public T BuildSceneRequestModelFromString<T>(string sceneName, SceneRequestType type, string modelString) where T:SceneRequestModel
        {
            return _sceneRequestFactory.BuildSceneRequestModelFromString<T>(sceneName, type, modelString);
        }
    }
}
