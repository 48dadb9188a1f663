/*
 * Pushes the PvP main scene with a black-screen load, giving the request builder null in place of
 * an argument array.
 */
using BridaFen.Pulse.App.Common.SceneModelRequests;
using BridaFen.Pulse.App.LoadingModule;

namespace BridaFen.Pulse.App.Controllers.Common.SceneButtons {
    public class PushPvpPrepSceneButton : BasePushSceneButton<PvpMainSceneRequestModel> {

        protected override LoadingType loadingType { get { return LoadingType.BlackScreen; } }
        public override string SceneName { get { return "PvPMainScene"; } }
        public override object[] Args { get { return null; } }
    }
}
