/*
 * Defines an empty model for the restart scene and a request model derived from SceneRequestModel.
 * Because the model does not derive from the navigation base, it has no navigation flags. The
 * request keeps the content and sets DisableAll on the current scene.
 */
using BridaFen.MVP.Scenes.Base;
using BridaFen.MVP.Scenes.Messages;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.App.Common.SceneModelRequests
{
    public class RestartSceneModel
    {
        public RestartSceneModel()
        {
        }
    }

    public class RestartSceneRequestModel : SceneRequestModel<RestartSceneModel>
    {
        public RestartSceneModel RestartSceneModel { get; set; }
        public RestartSceneRequestModel(string name, SceneRequestType type, RestartSceneModel content)
            : base(name, type, content)
        {
            RestartSceneModel = content;
            _actionOnCurrent = ActionOnCurrentScene.DisableAll;
        }
    }
}
