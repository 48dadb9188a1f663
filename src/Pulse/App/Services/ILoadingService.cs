/*
 * Declares control of loading indicators by LoadingType, with start, stop, delayed and lock calls,
 * a LoadingCount and an OnCloseAll callback that callers can set.
 */
using System;
using BridaFen.Pulse.App.LoadingModule;

namespace BridaFen.Pulse.App.Services
{
    public interface ILoadingService
    {
        LoadingType CurrentLoadingType { get; }
        bool IsLoading { get; }
        int LoadingCount { get; }
        Action OnCloseAll { get; set; }
        void SetLoadingActive(bool active);
        void LockLoading(bool locked);
        void StartLoading(LoadingType loadingType, string loadingText = null, Action onBackButton = null);
        /// <summary>
        /// Takes no LoadingType, unlike StartLoading. StopLoading can narrow its effect through
        /// LoadingSystemType, which defaults to All.
        /// </summary>
        void StartLoadingWithDelay(float delay, string loadingText = null, Action onBackButton = null);
        void StartLoadingIfNoneOfType(LoadingType loadingType);
        void StopLoading(LoadingType loadingType, LoadingSystemType loadingSystem = LoadingSystemType.All);
        void StopLoadingWithDelay();
        void CloseAll();
        void RefreshLoadingSystem();
    }
}
