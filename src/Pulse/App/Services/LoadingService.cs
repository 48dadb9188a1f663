/*
 * Fronts a swappable loading repository. It starts with the factory's default repository, and
 * RefreshLoadingSystem replaces that with whatever the factory now creates, carrying the
 * OnCloseAll handler across. Every start call pauses frame-time recording on the PerfLib
 * controller singleton. StopLoadingWithDelay, and any StopLoading that matches the current system,
 * resume it. Most other members read from or forward to the current repository.
 */
using System;
using System.Collections;
using BridaFen.Common.Singleton;
using BridaFen.PerfLib;
using BridaFen.Pulse.App.Factories;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Repositories;
using UnityEngine;

namespace BridaFen.Pulse.App.Services
{
    public class LoadingService : ILoadingService
    {
        ILoadingRepository loadingRepository;
        ILoadingRepositoryFactory _loadingRepositoryFactory;
        CoroutineFactory _routineFactory;

        /// <summary>
        /// True after construction; after a refresh, true only if the factory's current system type
        /// is Default.
        /// </summary>
        public bool UsingDefaultSystem { get; private set; }

        public Action OnCloseAll
        {
            get
            {
                return loadingRepository.OnCloseAll;
            }
            set
            {
                loadingRepository.OnCloseAll = value;
            }
        }

        public LoadingType CurrentLoadingType
        {
            get
            {
                return loadingRepository.CurrentLoadingType;
            }
        }

        private LoadingSystemType CurrentLoadingSystemType
        {
            get
            {
                return _loadingRepositoryFactory.CurrentLoadingSystemType;
            }
        }

        public LoadingService(ILoadingRepositoryFactory loadingRepositoryFactory, CoroutineFactory routineFactory)
        {
            _loadingRepositoryFactory = loadingRepositoryFactory;
            _routineFactory = routineFactory;

            loadingRepository = _loadingRepositoryFactory.CreateDefault();
            UsingDefaultSystem = true;
        }

        public void RefreshLoadingSystem()
        {
            // Read before the swap, because the getter reads the repository that is about to be
            // replaced.
            Action onCloseAll = this.OnCloseAll;

            if (loadingRepository != null) {
                // The old repository is closed 0.1 seconds later on a coroutine rather than at
                // once, and nothing else uses it after this point.
                _routineFactory.StartCoroutine(DestroyRepository(loadingRepository));
            }

            loadingRepository = _loadingRepositoryFactory.Create();
            UsingDefaultSystem = CurrentLoadingSystemType == LoadingSystemType.Default;
            // Without this, a handler set through OnCloseAll would stay on the discarded
            // repository.
            loadingRepository.OnCloseAll = onCloseAll;
        }

        public bool IsLoading {
            get {
                return loadingRepository.IsLoading;
            }
        }

        public int LoadingCount {
            get {
                return loadingRepository.LoadingCount;
            }
        }

        public void SetLoadingActive(bool active) {
            loadingRepository.SetLoadingActive(active);
        }

        public void LockLoading(bool locked)
        {
            loadingRepository.LockLoading(locked);
        }

        public void StartLoading(LoadingType loadingType, string loadingText = null, Action onBackButton = null)
        {
            Singleton<PerfLibController>.instance.RecordFrameTimePaused = true;

            loadingRepository.StartLoading(loadingType, loadingText, onBackButton);
        }

        /// <summary>
        /// Recording is paused at once, even though the loading itself appears only after the
        /// delay.
        /// </summary>
        public void StartLoadingWithDelay(float delay, string loadingText = null, Action onBackButton = null)
        {
            Singleton<PerfLibController>.instance.RecordFrameTimePaused = true;

            loadingRepository.StartLoadingWithDelay(delay, loadingText, onBackButton);
        }

        public void StartLoadingIfNoneOfType(LoadingType loadingType)
        {
            Singleton<PerfLibController>.instance.RecordFrameTimePaused = true;

            loadingRepository.StartLoadingIfNoneOfType(loadingType);
        }

        public void StopLoadingWithDelay()
        {
            Singleton<PerfLibController>.instance.RecordFrameTimePaused = false;

            loadingRepository.StopLoadingWithDelay();
        }

        public void StopLoading(LoadingType loadingType, LoadingSystemType loadingSystem = LoadingSystemType.All)
        {
            // Calls aimed at another loading system are ignored entirely. With Default current, a
            // StopLoading naming a system that is neither Default nor All neither resumes
            // recording nor stops the loading.
            if (loadingSystem == LoadingSystemType.All || loadingSystem == CurrentLoadingSystemType) {
                Singleton<PerfLibController>.instance.RecordFrameTimePaused = false;

                loadingRepository.StopLoading(loadingType);
            }
        }

        public void CloseAll()
        {
            loadingRepository.CloseAll();
        }

        /// <summary>
        /// Waits 0.1 seconds of scaled game time before closing everything on the retired
        /// repository.
        /// </summary>
        private IEnumerator DestroyRepository(ILoadingRepository repository)
        {
            yield return new WaitForSeconds(0.1f);

            repository.CloseAll();
        }
    }
}
