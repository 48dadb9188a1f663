/*
 * Declares the same scene navigation calls as IScreenNavigationRepository, with LoadingType and
 * SceneOperation taken from the imported LoadingModule namespace. Push and ForcePush take no
 * onComplete here, so their outcome comes only from the returned SceneResponseModel.
 * LoadPersistingScenesAndPush returns void and takes no callback, so a caller gets no result from
 * it. QueuePush is the only call that keeps onComplete.
 */
using System;
using BridaFen.MVP.Scenes.Base;
using BridaFen.MVP.Scenes.Messages;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.Domain.GamerModule;

namespace BridaFen.Pulse.App.Services
{
    public interface IScreenNavigationService
    {
        bool IsProcessingRequest { get; }

        string CurrentScene { get; }
        ISceneController CurrentSceneController { get; }
        bool IsCurrentScene(string sceneName);
        bool IsSceneInStack(string sceneName);

        /// <summary>
        /// cleanResources defaults to true and reload to false, and unlike the repository version
        /// there is no onComplete.
        /// </summary>
        SceneResponseModel Push(ISceneRequestModel requestModel,
            LoadingType loadingType = LoadingType.TimeBasedSpinnerOverlay, 
            bool reload = false, bool cleanResources = true);

        SceneResponseModel ForcePush(ISceneRequestModel requestModel, 
            LoadingType loadingType = LoadingType.TimeBasedSpinnerOverlay, bool reload = false);

        void LoadPersistingScenesAndPush(ISceneRequestModel requestModel,
            LoadingType loadingType = LoadingType.TimeBasedSpinnerOverlay,
            bool reload = false);

        void QueuePush(ISceneRequestModel requestModel, LoadingType loadingType = LoadingType.TimeBasedSpinnerOverlay,
            bool reload = false,
            System.Action onComplete = null);

        SceneResponseModel PopScene(LoadingType loadingType = LoadingType.TimeBasedSpinnerOverlay);

        SceneResponseModel Pop(LoadingType loadingType = LoadingType.TimeBasedSpinnerOverlay);

        SceneResponseModel PopUntil(string sceneName, LoadingType loadingType = LoadingType.TimeBasedSpinnerOverlay);

        SceneResponseModel PopUntilAndPush(string popUntilSceneName, ISceneRequestModel pushRequestModel,
            LoadingType loadingType = LoadingType.TimeBasedSpinnerOverlay);

        /// <summary>
        /// Takes only a request model, unlike PopUntilAndPush, which also names the scene to pop
        /// back to.
        /// </summary>
        SceneResponseModel ChangeScene(ISceneRequestModel pushRequestModel, LoadingType loadingType = LoadingType.TimeBasedSpinnerOverlay);

        void SubscribeOnSceneEvent(SceneOperation operation, Action<ISceneController> action);

        void UnsubscribeOnSceneEvent(SceneOperation operation, Action<ISceneController> action);
    }
}
