/*
 * Intermediate scene that sits between battle prep and the battle itself. When it is pushed, it
 * starts a loading indicator of the loading service's current type and waits for the navigation
 * request to finish. It then pushes the real battle scene with the same battle type and data
 * object. After that it stops the loading indicator. Back presses are swallowed here.
 */
using BridaFen.MVP.Scenes.Base;
using BridaFen.MVP.Scenes.Messages;
using BridaFen.Pulse.App.Common.SceneModelRequests;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.BattleModule.Constants;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.SceneControllers
{
    public class BattleBridgeSceneController : BaseNavigationSceneController<BattleSceneModel>
    {
        #region Injected members

        [Inject]
        private ILoadingService _loadingService;

        #endregion

        #region Private Propeties

        private LoadingType loadingType = LoadingType.FullScreen;
        private int loadingId;

        #endregion

        #region Lifecycle

        public override void Initialize()
        {
            base.Initialize();
            // Only a push triggers the hand-off; a reload of this scene does not start loading or
            // subscribe again.
            if (PushingToThisScene)
            {
                // Stored so that GoToBattle pushes the battle with the same loading type and stops
                // that same indicator.
                loadingType = _loadingService.CurrentLoadingType;
                _loadingService.StartLoading(loadingType);
                _screenNavigationService.SubscribeOnSceneEvent(SceneOperation.RequestFinished, GoToBattle);
            }

        }
        private void GoToBattle(ISceneController sceneController)
        {
            // Unsubscribes first so the handler runs only once, even if more requests finish after
            // this one.
            _screenNavigationService.UnsubscribeOnSceneEvent(SceneOperation.RequestFinished, GoToBattle);
            _screenNavigationService.Push(_sceneRequestService.BuildSceneRequestModel<BattleSceneRequestModel>("BattleScene", _modelData.battleType, _modelData.dataObject), loadingType, false, true);
            _loadingService.StopLoading(loadingType);
        }

        public override void HandleBackButton(out bool handled)
        {
            // Marks the press as handled without doing anything, so the back button cannot leave
            // this scene.
            handled = true;

            //No back button handling at this point since battle already started and can't cancel
        }

        #endregion
    }
}
