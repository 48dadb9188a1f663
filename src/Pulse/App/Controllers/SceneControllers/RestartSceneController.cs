/*
 * Restarts the app by pushing the splash scene. After this scene initializes, it waits for the
 * navigation service's next request-finished event, then unsubscribes and force-pushes a splash
 * scene request that clears the scene stack.
 */
using BridaFen.MVP.Scenes.Base;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.App.Common.SceneModelRequests;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.MVP.Scenes.Messages;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.SceneControllers
{
    public class RestartSceneController : BaseSceneController<RestartSceneModel>
    {
        [Inject]
        private ISceneRequestService _sceneRequestService;

        [Inject]
        private IScreenNavigationService _screenNavigationService;

        public override void Initialize()
        {
            base.Initialize();
            _screenNavigationService.SubscribeOnSceneEvent(SceneOperation.RequestFinished, LoadSplashScene);
        }

        private void LoadSplashScene(ISceneController sceneController)
        {
            // Unsubscribing first keeps the splash push to a single run, even if more
            // request-finished events arrive.
            _screenNavigationService.UnsubscribeOnSceneEvent(SceneOperation.RequestFinished, LoadSplashScene);
            SplashSceneRequestModel sceneRequest = _sceneRequestService.BuildSceneRequestModel<SplashSceneRequestModel>
                ("SplashScene", SceneRequestType.PushAndClearStack, true);

            _screenNavigationService.ForcePush(sceneRequest);
        }
    }
}
