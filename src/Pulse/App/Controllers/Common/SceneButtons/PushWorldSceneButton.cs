/*
 * Pushes the world scene through the generic push button, using a black-screen load instead of the
 * default spinner overlay.
 */
using BridaFen.Pulse.App.Common.SceneModelRequests;
using BridaFen.Pulse.App.LoadingModule;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.Common.SceneButtons {
    public class PushWorldSceneButton : BasePushSceneButton<WorldSceneRequestModel> {

        public override string SceneName {
            get { return "WorldScene"; }
        }

        protected override LoadingType loadingType {
            get { return LoadingType.BlackScreen; }
        }
    }
}
