/*
 * Declares loading control. Loading can start now, start after a delay, start only if none of a
 * type is running, stop by type, stop the delayed one, or close all. LoadingCount and IsLoading
 * report state, and OnCloseAll is a settable hook.
 */
using BridaFen.Pulse.App.LoadingModule;
using System;

namespace BridaFen.Pulse.App.Repositories
{
    public interface ILoadingRepository
    {
        Action OnCloseAll { get; set; }

        LoadingType CurrentLoadingType { get; }
        bool IsLoading { get; }
        int LoadingCount { get; }

        void SetLoadingActive(bool active);
        void LockLoading(bool locked);

        void StartLoading(LoadingType loadingType, string loadingText, Action onBackButton);

        void StartLoadingWithDelay(float delay, string loadingText = null, Action onBackButton = null);

        void StartLoadingIfNoneOfType(LoadingType loadingType);

        void StopLoading(LoadingType loadingType);

        void StopLoadingWithDelay();

        void CloseAll();
    }
}  
