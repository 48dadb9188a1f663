/*
 * Declares scene navigation keyed by scene name: queries for the current scene and its
 * ISceneController, several push and pop variants, and subscriptions to scene events by
 * LoadingModule.SceneOperation. Every navigation call takes a LoadingModule.LoadingType that
 * defaults to TimeBasedSpinnerOverlay. Calls that return SceneResponseModel hand back a result
 * directly, while LoadPersistingScenesAndPush and QueuePush return void and report only through
 * their optional onComplete.
 */
using BridaFen.MVP.Scenes.Base;
using BridaFen.MVP.Scenes.Messages;

namespace BridaFen.Pulse.App.Repositories
{
    public interface IScreenNavigationRepository
    {
        bool IsProcessingRequest { get; }

        string CurrentScene { get; }
        ISceneController CurrentSceneController { get; }
        bool IsCurrentScene(string sceneName);
        bool IsSceneInStack(string sceneName);

        /// <summary>
        /// Only Push takes cleanResources, which defaults to true. Reload defaults to false and
        /// onComplete to null, so a bare call needs just the request model.
        /// </summary>
        SceneResponseModel Push(ISceneRequestModel requestModel,
            LoadingModule.LoadingType loadingType = LoadingModule.LoadingType.TimeBasedSpinnerOverlay,
            bool reload = false,
            System.Action onComplete = null, bool cleanResources = true);

        SceneResponseModel ForcePush(ISceneRequestModel requestModel,
            LoadingModule.LoadingType loadingType = LoadingModule.LoadingType.TimeBasedSpinnerOverlay, bool reload = false,
            System.Action onComplete = null);

        void LoadPersistingScenesAndPush(ISceneRequestModel requestModel,
            LoadingModule.LoadingType loadingType = LoadingModule.LoadingType.TimeBasedSpinnerOverlay,
            bool reload = false,
            System.Action onComplete = null);

        void QueuePush(ISceneRequestModel requestModel,
            LoadingModule.LoadingType loadingType = LoadingModule.LoadingType.TimeBasedSpinnerOverlay,
            bool reload = false,
            System.Action onComplete = null);

        SceneResponseModel PopScene(LoadingModule.LoadingType loadingType =
            LoadingModule.LoadingType.TimeBasedSpinnerOverlay);

        SceneResponseModel Pop(LoadingModule.LoadingType loadingType =
            LoadingModule.LoadingType.TimeBasedSpinnerOverlay);

        /// <summary>
        /// Takes a scene name rather than a request model. PopUntilAndPush pairs the same kind of
        /// name with a request to push afterwards.
        /// </summary>
        SceneResponseModel PopUntil(string sceneName,
            LoadingModule.LoadingType loadingType = LoadingModule.LoadingType.TimeBasedSpinnerOverlay);

        SceneResponseModel PopUntilAndPush(string popUntilSceneName, ISceneRequestModel pushRequestModel,
            LoadingModule.LoadingType loadingType = LoadingModule.LoadingType.TimeBasedSpinnerOverlay);

        SceneResponseModel ChangeScene(ISceneRequestModel pushRequestModel,
            LoadingModule.LoadingType loadingType = LoadingModule.LoadingType.TimeBasedSpinnerOverlay);

        /// <summary>
        /// Listeners receive an ISceneController. UnsubscribeOnSceneEvent takes the same operation
        /// and action pair.
        /// </summary>
        void SubscribeOnSceneEvent(LoadingModule.SceneOperation operation, System.Action<ISceneController> action);

        void UnsubscribeOnSceneEvent(LoadingModule.SceneOperation operation, System.Action<ISceneController> action);
    }
}
