/*
 * Starts the app. On Start it switches the loading indicator off, then creates and starts an
 * environment setup controller. When setup reports success, it pushes the splash scene and
 * destroys its own game object.
 */
using BridaFen.Common.Singleton;
using BridaFen.MVP.Scenes;
using BridaFen.MVP.Scenes.Base;
using BridaFen.MVP.Scenes.Messages;
using BridaFen.Pulse.App.Common.SceneModelRequests;
using BridaFen.Pulse.App.Factories;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.SceneControllers
{
    public class EntryPointSceneController : BaseSceneController
    {
        [Inject] private SetupEnvironmentControllerFactory _setupEnvironmentControllerFactory;
        [Inject] private ILoadingService _loadingService;
        
        #region Private methods
        
        private void Start()
        {
           _loadingService.SetLoadingActive(false);

            var setupEnvironmentController = _setupEnvironmentControllerFactory.Create();
            // The success callback is set before StartSetup, so a setup that finishes during that
            // call still reaches LoadSplashScene.
            setupEnvironmentController.SetOnSuccessCallback(LoadSplashScene);
            setupEnvironmentController.StartSetup();
        }

        private void LoadSplashScene()
        {
            var sceneModel = new SplashSceneModel(false);
            var sceneRequest = new SplashSceneRequestModel("SplashScene", SceneRequestType.Push, sceneModel);
            SingletonUnit<SceneSystemController>.instance.Push(sceneRequest);
            
            Destroy(gameObject);
        }
        
        #endregion
    }
}
