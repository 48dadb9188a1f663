/*
 * Navigation facade that keeps no state of its own. Each query, push, pop and scene-event
 * subscription is passed to IScreenNavigationRepository, which holds the scene stack and does the
 * work. The constructor rejects a null repository, so a bad binding fails at construction rather
 * than on the first navigation call. The only things decided here are the default loading types
 * and the null trailing arguments.
 */
using System;
using BridaFen.MVP.Scenes.Base;
using BridaFen.MVP.Scenes.Messages;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Repositories;

namespace BridaFen.Pulse.App.Services
{
    public class ScreenNavigationService : IScreenNavigationService
    {
        readonly IScreenNavigationRepository _screenNavigationRepository;

        public ScreenNavigationService(IScreenNavigationRepository screenNavigationRepository)
        {
            if (screenNavigationRepository == null)
                throw new ArgumentNullException("IScreenNavigationRepository == null");

            _screenNavigationRepository = screenNavigationRepository;
        }

        public bool IsProcessingRequest => _screenNavigationRepository.IsProcessingRequest;
        public string CurrentScene => _screenNavigationRepository.CurrentScene;

        public ISceneController CurrentSceneController => _screenNavigationRepository.CurrentSceneController;

        public bool IsCurrentScene(string sceneName)
        {
            return _screenNavigationRepository.IsCurrentScene(sceneName);
        }

        public bool IsSceneInStack(string sceneName)
        {
            return _screenNavigationRepository.IsSceneInStack(sceneName);
        }

        /// <summary>
        /// Passes null in the slot where QueuePush passes its onComplete callback, so no completion
        /// callback reaches the repository.
        /// </summary>
        public SceneResponseModel ForcePush(ISceneRequestModel requestModel, LoadingType loadingType = LoadingType.None, bool reload = false)
        {
            return _screenNavigationRepository.ForcePush(requestModel, loadingType, reload, null);
        }

        /// <summary>
        /// cleanResources defaults to true and is forwarded unchanged, along with the same null
        /// trailing argument that ForcePush passes.
        /// </summary>
        public SceneResponseModel Push(ISceneRequestModel requestModel, LoadingType loadingType = LoadingType.None, bool reload = false, bool cleanResources = true)
        {
            return _screenNavigationRepository.Push(requestModel, loadingType, reload, null, cleanResources);
        }

        /// <summary>
        /// Defaults to TimeBasedSpinnerOverlay, unlike Push and ForcePush, which default to
        /// LoadingType.None.
        /// </summary>
        public void LoadPersistingScenesAndPush(ISceneRequestModel requestModel, LoadingType loadingType = LoadingType.TimeBasedSpinnerOverlay, bool reload = false)
        {
            _screenNavigationRepository.LoadPersistingScenesAndPush(requestModel, loadingType, reload, null);
        }

        /// <summary>
        /// This is the only push variant that lets the caller supply a completion callback; it is
        /// forwarded as given, even when null.
        /// </summary>
        public void QueuePush(ISceneRequestModel requestModel, LoadingType loadingType = LoadingType.TimeBasedSpinnerOverlay, bool reload = false, Action onComplete = null)
        {
            _screenNavigationRepository.QueuePush(requestModel, loadingType, reload, onComplete);
        }

        public SceneResponseModel PopScene(LoadingType loadingType = LoadingType.None)
        {
            return _screenNavigationRepository.PopScene(loadingType);
        }

        public SceneResponseModel Pop(LoadingType loadingType = LoadingType.None)
        {
            return _screenNavigationRepository.Pop(loadingType);
        }

        /// <summary>
        /// Both the pop target and the loading type are forwarded as given; what happens when
        /// sceneName is not in the stack is decided by the repository.
        /// </summary>
        public SceneResponseModel PopUntil(string sceneName, LoadingType loadingType = LoadingType.None)
        {
            return _screenNavigationRepository.PopUntil(sceneName, loadingType);
        }

        public SceneResponseModel PopUntilAndPush(string popUntilSceneName, ISceneRequestModel pushRequestModel, LoadingType loadingType = LoadingType.None)
        {
            return _screenNavigationRepository.PopUntilAndPush(popUntilSceneName, pushRequestModel, loadingType);
        }

        /// <summary>
        /// Like the queued and persisting-scene pushes, this defaults to TimeBasedSpinnerOverlay
        /// rather than None.
        /// </summary>
        public SceneResponseModel ChangeScene(ISceneRequestModel pushRequestModel, LoadingType loadingType = LoadingType.TimeBasedSpinnerOverlay)
        {
            return _screenNavigationRepository.ChangeScene(pushRequestModel, loadingType);
        }

        public void SubscribeOnSceneEvent(SceneOperation operation, Action<ISceneController> action)
        {
            _screenNavigationRepository.SubscribeOnSceneEvent(operation, action);
        }
        
        public void UnsubscribeOnSceneEvent(SceneOperation operation, Action<ISceneController> action)
        {
            _screenNavigationRepository.UnsubscribeOnSceneEvent(operation, action);
        }
    }
}
