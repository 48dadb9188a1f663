/*
 * Pushes the guild scene through the generic push button, using a black-screen load instead of the
 * default spinner overlay.
 */
using BridaFen.Pulse.App.Common.SceneModelRequests;
using BridaFen.Pulse.App.LoadingModule;

namespace BridaFen.Pulse.App.Controllers.Common.SceneButtons {

    public class PushGuildSceneButton : BasePushSceneButton<GuildSceneRequestModel> {

        public override string SceneName {
            get { return "GuildScene"; }
        }

        protected override LoadingType loadingType {
            get { return LoadingType.BlackScreen; }
        }
    }
}
