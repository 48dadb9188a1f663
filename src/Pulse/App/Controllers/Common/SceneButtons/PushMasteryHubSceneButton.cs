/*
 * Pushes the mastery hub scene through the generic push button, using a black-screen load instead
 * of the spinner overlay.
 */
using BridaFen.Pulse.App.Common.SceneModelRequests;
using BridaFen.Pulse.App.LoadingModule;

namespace BridaFen.Pulse.App.Controllers.Common.SceneButtons {
    public class PushMasteryHubSceneButton : BasePushSceneButton<MasteryHubSceneRequestModel> {
        public override string SceneName { get { return "MasteryHubScene"; } }
        protected override LoadingType loadingType { get { return LoadingType.BlackScreen; } }
    }
}
