/*
 * Shows at most one loading popup at a time through the popup system and closes it on request.
 * StartLoading looks up the popup path for a LoadingType, pushes the popup built by the popup
 * request service and subscribes HandlePopupResponse to its response model. StopLoading sets
 * stopCalled and closes the popup through CloseCurrent. Two flags gate this: loadingActive blocks
 * new popups and loadingLocked blocks stops. The shared currentPopupResponseModel field decides
 * IsLoading and is cleared only when a popup controller has actually been closed.
 */
using System;
using BridaFen.Common.Singleton;
using BridaFen.MVP.Popups;
using BridaFen.MVP.Popups.Messages;
using BridaFen.MVP.ResourceLoader;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.App.Controllers.PopupControllers.Loading;
using BridaFen.Pulse.App.LoadingModule;
using UnityEngine;

namespace BridaFen.Pulse.App.Repositories
{
    public class SimpleLoadingRepository : ILoadingRepository
    {
        /// <summary>
        /// Seconds before a TimeBasedSpinnerOverlay popup appears when the caller gives no delay;
        /// other types always get 0.
        /// </summary>
        private const float kTimeBaseSpinnerOverlayDelay = 0.5f;

        private IPopupRequestService _popupRequestService;
        private PopupResponseModel currentPopupResponseModel;
        private LoadingType currentLoadingType;

        private bool stopCalled;
        private bool loadingLocked;
        private bool loadingActive = true;

        public SimpleLoadingRepository(IPopupRequestService popupRequestService)
        {
            _popupRequestService = popupRequestService;
            // Loads each non-empty loading popup prefab up front through the resource loader.
            PreloadPopups ();
        }

        private void PreloadPopups()
        {
            foreach (var path in PopupNames.LoadingPopups.Values)
            {
                if (string.IsNullOrEmpty(path))
                {
                    continue;
                }
                ResourceLoaderController.instance.LoadPrefab(path);
            }
        }

        private void HandlePopupResponse(PopupResponseModel response)
        {
            // A finish event closes the popup only after a stop was requested; finish events that
            // arrive before any stop are ignored.
            if (response.isFinish && stopCalled)
            {
                if (currentPopupResponseModel != null)
                {
                    currentPopupResponseModel.Unsubscribe(HandlePopupResponse);
                }
                CloseCurrent();
            }
        }

        private void CloseCurrent()
        {
            // If no controller is attached yet, nothing is cleared and IsLoading stays true. The
            // later finish response then closes the popup through HandlePopupResponse, because
            // stopCalled is already set.
            if (currentPopupResponseModel != null && currentPopupResponseModel.Controller != null)
            {
                // Loading popup controllers are closed with their own CloseLoadingPopup; any other
                // controller is closed with the generic Close.
                if (currentPopupResponseModel.Controller is BaseLoadingPopupController)
                {
                    (currentPopupResponseModel.Controller as BaseLoadingPopupController).CloseLoadingPopup();
                }
                else
                {
                    currentPopupResponseModel.Controller.Close();
                }
                currentPopupResponseModel = null;
                currentLoadingType = LoadingType.None;
            }
        }

        private void StopLoading()
        {
            StopLoading(LoadingType.None);
        }

        public System.Action OnCloseAll { get; set; }

        public bool IsLoading
        {
            get
            {
                return currentPopupResponseModel != null;
            }
        }

        public int LoadingCount
        {
            get
            {
                // Fixed at 1, matching the single popup this class tracks.
                return 1;
            }
        }

        public LoadingType CurrentLoadingType
        {
            get
            {
                return currentLoadingType;
            }
        }

        public void SetLoadingActive(bool active)
        {
            loadingActive = active;
            // Deactivating also stops the current popup, subject to the lock; reactivating shows
            // nothing by itself.
            if (!active)
            {
                StopLoading();
            }
        }

        public void LockLoading(bool locked)
        {
            loadingLocked = locked;
        }

        public void CloseAll()
        {
            if (OnCloseAll != null)
            {
                OnCloseAll();
            }
            // Unlocking must come first, because StopLoading returns without closing while the
            // lock is set.
            LockLoading(false);
            StopLoading();
        }

        public void StartLoadingWithDelay(float delay, string loadingText = null, System.Action onBackButton = null)
        {
            StartLoading(LoadingType.TimeBasedSpinnerOverlay, delay, loadingText, onBackButton);
        }

        public void StartLoading(LoadingType loadingType, string loadingText, System.Action onBackButton)
        {
            StartLoading(loadingType, kTimeBaseSpinnerOverlayDelay, loadingText, onBackButton);
        }

        public void StartLoadingIfNoneOfType(LoadingType loadingType)
        {
            StartLoading(loadingType, kTimeBaseSpinnerOverlayDelay, null, null);
        }

        private void StartLoading(LoadingType loadingType, float delay, string loadingText, System.Action onBackButton)
        {
            if (!loadingActive)
            {
                return;
            }

            // A second start while a popup is tracked is dropped, whatever its type or text.
            if (IsLoading)
            {
                return;
            }
            string path = PopupNames.LoadingPopups[loadingType];

            // An empty path for the type means no popup is configured for it, so nothing is shown.
            if (string.IsNullOrEmpty(path))
            {
                return;
            }

            if (loadingType != LoadingType.TimeBasedSpinnerOverlay)
            {
                delay = 0;
            }

            // Resetting stopCalled keeps an earlier stop from closing this popup on its first
            // finish event.
            stopCalled = false;
            currentLoadingType = loadingType;

            currentPopupResponseModel = PopupSystemController.instance.Push(
                _popupRequestService.GetLoadingPopup(path, delay, loadingText, onBackButton));
            currentPopupResponseModel.Subscribe(HandlePopupResponse);
        }

        public void StopLoadingWithDelay()
        {
            StopLoading(LoadingType.TimeBasedSpinnerOverlay);
        }

        public void StopLoading(LoadingType loadingType)
        {
            // While locked, stops are ignored and stopCalled is not set, so the popup stays until
            // it is unlocked and stopped again.
            if (loadingLocked)
            {
                return;
            }
            stopCalled = true;
            CloseCurrent();
        }
    }
}
