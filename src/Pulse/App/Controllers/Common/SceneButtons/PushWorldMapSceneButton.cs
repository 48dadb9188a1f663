/*
 * Pushes the world map scene with the time-based spinner overlay inherited from the generic base.
 */
using BridaFen.Pulse.App.Common.SceneModelRequests;
using BridaFen.Pulse.App.LoadingModule;

namespace BridaFen.Pulse.App.Controllers.Common.SceneButtons {
    public class PushWorldMapSceneButton : BasePushSceneButton<WorldMapSceneRequestModel> {

        public override string SceneName { get { return "WorldMapScene"; } }
    }
}
