/*
 * Stores whether the rate-game popup may be shown in PlayerPrefs, and both popup-opening methods
 * check that flag first. OpenRateGamePopup gets a request model from the popup request service and
 * pushes it through the popup service. OpenRateGamePopupOnNextScene defers that call until the
 * next finished scene request. Setting the flag to false raises OnRateGamePopupDisabled, and the
 * store URL is read from the key-value service.
 */
#region PULSE
using System;
using BridaFen.Common.Singleton;
using BridaFen.MVP.Popups.Base;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.KeyValueModule.Constants;
using BridaFen.Pulse.Domain.KeyValueModule.Services;
using UnityEngine;

namespace BridaFen.Pulse.App.Repositories
{
    public class RateGameRepository : IRateGameRepository
    {
        #region private consts
        
        private const string RateGameTag = "[RateUs]";
        private const string PopupEnabledKey = "rate_game_popup_enabled";
        private const int PopupEnabledValue = 1;
        private const int PopupDisabledValue = 0;
        
        #endregion //private consts
        
        #region public

        public event RateGamePopupDisabledHandler OnRateGamePopupDisabled;
        
        /// <summary>
        /// Gets Rate Game url from Key Value Service
        /// </summary>
        public string RateGameUrl => _keyValueService.GetStringValue(KeyValueKeys.RateGameUrlKey);

        /// <summary>
        /// Get/Set Rate Game popup enabled state
        /// </summary>
        public bool RateGamePopupEnabled
        {
            get
            {
                // A missing key counts as enabled, so the popup can show until something sets the
                // flag to false.
                return PlayerPrefs.GetInt(PopupEnabledKey, PopupEnabledValue) == PopupEnabledValue;
            }

            set
            {
                PlayerPrefs.SetInt(PopupEnabledKey, value ? PopupEnabledValue : PopupDisabledValue);
                // Writes the change to disk now instead of waiting for Unity to save on quit.
                PlayerPrefs.Save();

                // Raised on every assignment of false, even when the flag was already off;
                // enabling raises nothing.
                if (OnRateGamePopupDisabled != null && value == false)
                {
                    OnRateGamePopupDisabled();
                }
            }
        }

        public void OpenRateGamePopup(Action onClose = null)
        {
            // onClose still runs when the popup is disabled, so callers waiting on the close
            // continue as if it had closed.
            if (RateGamePopupEnabled == false)
            {
                onClose?.Invoke();
                return;
            }

            var requestModel = _popupRequestService.GetRateGamePopup("RateGamePopup", onClose);
            _popupService.Push(requestModel);
        }

        public void OpenRateGameUrl()
        {
            var url = RateGameUrl;
            RateGameInfoLog("Opening Rate Game Url [{0}]", url);
            Application.OpenURL(url);
        }

        /// <summary>
        /// Schedules particular Pop-up to show up on next scene.
        /// </summary>
        public void OpenRateGamePopupOnNextScene()
        {
            if (RateGamePopupEnabled == false)
            {
                return;
            }

            // The enabled state at this call only decides whether to subscribe; HandleNextScene
            // checks it again when the scene finishes.
            _screenNavigationService.SubscribeOnSceneEvent(SceneOperation.RequestFinished, HandleNextScene);
        }

        #endregion //public

        #region private

        private void HandleNextScene(BridaFen.MVP.Scenes.Base.ISceneController controller)
        {
            OpenRateGamePopup();
            // Unsubscribing after the first finished scene makes the scheduled popup show only
            // once.
            _screenNavigationService.UnsubscribeOnSceneEvent(SceneOperation.RequestFinished, HandleNextScene);
        }

        private void RateGameInfoLog(string logFormat, params string[] args)
        {
        }

        #endregion //private
        
        public RateGameRepository(IPopupRequestService popupRequestService,
            IPopupService popupService, IKeyValueService keyValueService,
            IScreenNavigationService screenNavigationService)
        {
            _popupRequestService = popupRequestService;
            _popupService = popupService;
            _keyValueService = keyValueService;
            _screenNavigationService = screenNavigationService;
        }

        private IPopupRequestService _popupRequestService;
        private IPopupService _popupService;
        private IKeyValueService _keyValueService;
        private IScreenNavigationService _screenNavigationService;
    }
}

#endregion //PULSE
