/*
 * Controls the PvP main scene. On Initialize it restores the last selected radio menu from session
 * storage and clicks that menu's button, shows or hides the event reward badge for the current
 * gamer's season, and starts a PvP refresh request under a locked spinner. Load yields until
 * either refresh callback sets Ready, so the scene is held until the request has ended. If a
 * successful refresh reports a season end, one result popup is queued per season result, and each
 * is pushed only after the previous one signals it is done. SetCurrentMenu writes the choice back
 * to the model and to session storage.
 */
using System;
using System.Collections;
using BridaFen.MVP.Popups;
using BridaFen.MVP.Popups.Messages;
using BridaFen.MVP.Scenes.Base;
using BridaFen.Pulse.App.Common;
using BridaFen.Pulse.App.Common.SceneModelRequests;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.Controllers.ErrorController;
using BridaFen.Pulse.App.Controllers.SceneControllers;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.ErrorModule.Constants;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.PvpModule;
using BridaFen.Pulse.Domain.PvpModule.Services;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Presentation.Views.EventRewardModule;
using BridaFen.Pulse.Presentation.Views.Prize;
using BridaFen.Infrastructure.SessionStorage.Services;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.SceneControllers
{
    public class PvpMainSceneController : BaseNavigationSceneController<PvpMainSceneModel>
    {
        /// <summary>
        /// Session storage key under which the selected menu type is kept as an int; LoadSceneState
        /// and SaveSceneState must use the same key.
        /// </summary>
        private const string PVP_MENU_TYPE_STORAGE_KEY = "pvp_menu_type_storage_key";

        [SerializeField]
        EventRewardBadgeView pvpEventRewardView;

        /// <summary>
        /// Pairs a menu type with the button that selects it; GoToMenu looks entries up by type and
        /// triggers the button's click.
        /// </summary>
        [Serializable]
        public class PvpMainRadioMenu
        {
            [SerializeField]
            public PvpMainRadioMenuType type;
            [SerializeField]
            public MultiTransitionButton button;
        }
        /// <summary>
        /// Searched in order by GetMenuByType, so when two entries share a type the first one wins.
        /// </summary>
        [SerializeField]
        PvpMainRadioMenu[] menus;

        [Inject]
        private IGamerService _gamerService;
        [Inject]
        private IPvpService _pvpService;
        [Inject]
        private IPopupRequestService _popupRequestService;
        [Inject]
        private IPopupService _popupService;

        [Inject]
        private IErrorController _errorController;

        [Inject]
        private ILoadingService _loadingService;

        [Inject]
        private ISessionStorageService _sessionStorageService;

        /// <summary>
        /// Load() waits on this flag. It is set when the refresh request succeeds or fails.
        /// </summary>
        public bool Ready { get; private set; }

        private PvpMainRadioMenu directMenu;

        /// <summary>
        /// The same loading type is passed to both start and stop, so the spinner that is stopped
        /// is the one that was started.
        /// </summary>
        private LoadingType loadingType = LoadingType.SpinnerOverlay;

        public IPvpService PvpService { get { return _pvpService; } }

        /// <summary>
        /// Together with the reset in Initialize, this keeps Load from finishing on a flag left
        /// over from an earlier refresh.
        /// </summary>
        void OnDisable()
        {
            Ready = false;
        }

        public override void Initialize()
        {
            base.Initialize();

            Ready = false;

            // The stored menu has to be restored into the model before GoToMenu reads it.
            LoadSceneState();
            GoToMenu(_modelData.CurrentPvpMainRadioMenuType);

            CheckPvpEventReward();

            // The spinner is started and locked before the request is sent, and both refresh
            // callbacks stop it.
            StartLoading();
            _pvpService.Refresh<PvpRefreshResponse>(OnStartRequestSuccess, ProcessError);
        }


        public override IEnumerator Load()
        {
            yield return StartCoroutine(base.Load());
            // Polls once per frame until a refresh callback sets Ready.
            while (!Ready)
            {
                yield return 0;
            }
        }

        private void CheckPvpEventReward()
        {
            // The current gamer is used without a null check. The badge is hidden when the gamer
            // has no PvP season, and also when the season has no event reward or is not active.
            IGamerPvpSeason pvpSeason = _gamerService.GetCurrentGamer().CurrentPvp;

            if (pvpSeason == null)
            {
                pvpEventRewardView.gameObject.SetActive(false);
                return;
            }

            IPvpSeason season = pvpSeason.SeasonModel;
            if (season != null && season.HasEventReward && season.IsActive)
            {
                pvpEventRewardView.gameObject.SetActive(true);
                // OnEventRewardFinish is handed to the badge, and it resets and hides the badge
                // when called.
                pvpEventRewardView.Setup(season, OnEventRewardFinish);
            }
            else
            {
                pvpEventRewardView.gameObject.SetActive(false);
            }
        }

        private void OnEventRewardFinish(EventRewardBadgeView eventRewardBadgeView)
        {
            eventRewardBadgeView.Reset();
            eventRewardBadgeView.gameObject.SetActive(false);
        }

        public void SetCurrentMenu(PvpMainRadioMenuType type)
        {
            _modelData.CurrentPvpMainRadioMenuType = type;
            // Saves at once, so the next LoadSceneState from the same session storage picks up
            // this choice.
            SaveSceneState();
        }

        private void LoadSceneState()
        {
            // A missing entry yields -1. Any value the enum does not define leaves the model's
            // current menu type unchanged.
            int rawSelectedMenu = _sessionStorageService.GetInt(PVP_MENU_TYPE_STORAGE_KEY, -1);

            if (Enum.IsDefined(typeof(PvpMainRadioMenuType), rawSelectedMenu))
            {
                _modelData.CurrentPvpMainRadioMenuType = (PvpMainRadioMenuType)rawSelectedMenu;
            }
        }

        private void SaveSceneState()
        {
            _sessionStorageService.Save(PVP_MENU_TYPE_STORAGE_KEY, (int)_modelData.CurrentPvpMainRadioMenuType);
        }

        #region events
        private void ExitScene()
        {
            // Pops the navigation stack back to the scene named HomeScene, using the full-screen
            // loading type.
            _screenNavigationService.PopUntil("HomeScene", LoadingType.FullScreen);
        }

        private void ProcessError(IErrors error)
        {
            // Ready is set on failure too, so Load does not wait forever; the error controller is
            // given no extra action.
            StopLoading();
            Ready = true;
            _errorController.ProcessError(error, null, ErrorConstants.ErrorAction.NONE);
        }

        private void OnStartRequestSuccess(PvpRefreshResponse refreshResponse)
        {
            StopLoading();
            Ready = true;

            if (refreshResponse.IsSeasonEnd)
            {
                // The results are shown from a coroutine, so they can be sequenced without
                // blocking this callback.
                StartCoroutine(ShowEndOfSeasonPopup(refreshResponse.SeasonResult));
            }
        }

        private IEnumerator ShowEndOfSeasonPopup(IPvpSeasonResult[] seasonResult)
        {
            // Each nested coroutine is awaited. With two results, the second popup is pushed only
            // after the first one's callback has fired.
            for (int i = 0; i < seasonResult.Length; i++)
            {
                yield return StartCoroutine(ShowEndOfSeasonPopup(seasonResult[i]));
            }
        }

        private IEnumerator ShowEndOfSeasonPopup(IPvpSeasonResult seasonResult)
        {
            bool popupReady = false;
            // The callback passed with the popup request flips popupReady, and the loop below
            // checks it once per frame.
            PopupRequestModel request = _popupRequestService.GetPvpSeasonResultPopup("PvpSeasonResultPopup", seasonResult, () =>
            {
                popupReady = true;
            });

            _popupService.Push(request, LoadingType.TimeBasedSpinnerOverlay);

            while (!popupReady)
            {
                yield return 0;
            }
        }
        #endregion

        #region privates
        PvpMainRadioMenu GetMenuByType(PvpMainRadioMenuType type)
        {
            // Linear scan that returns null when no entry has the type.
            for (int i = 0; i < menus.Length; i++)
            {
                if (menus[i].type == type)
                    return menus[i];
            }

            return null;
        }

        private void GoToMenu(PvpMainRadioMenuType type)
        {
            // The check reads the model's value, not the type argument, and NONE means no menu is
            // clicked. Initialize passes the model's value, so both agree there.
            if (_modelData.CurrentPvpMainRadioMenuType != PvpMainRadioMenuType.NONE)
            {
                PvpMainRadioMenu menu = GetMenuByType(type);
                if (menu != null)
                {
                    // Invoking onClick runs the button's listeners the same way a user tap would.
                    menu.button.onClick.Invoke();
                }
            }
        }

        #region Debug
        public void DebugShowEndOfSeasonPopup()
        {
            // Fixed sample result used to show the popup by hand.
            PvpSeasonResult pvpResult = new PvpSeasonResult
            {
                SeasonId = 20160401,
                TierId = 2,
                Point = 1,
                Bonus = 1
            };

            DebugShowEndOfSeasonPopup(pvpResult);
        }

        private void DebugShowEndOfSeasonPopup(IPvpSeasonResult seasonResult)
        {
            // A null callback means nothing waits on this popup, unlike in ShowEndOfSeasonPopup.
            PopupRequestModel request = _popupRequestService.GetPvpSeasonResultPopup("PvpSeasonResultPopup", seasonResult, null);

            _popupService.Push(request, LoadingType.TimeBasedSpinnerOverlay);
        }
        #endregion
        #endregion

        #region Loading
        protected void StartLoading()
        {
            // Starts and then locks; StopLoading undoes the two in reverse order.
            _loadingService.StartLoading(loadingType);
            _loadingService.LockLoading(true);
        }

        protected void StopLoading()
        {
            _loadingService.LockLoading(false);
            _loadingService.StopLoading(loadingType);
        }
        #endregion
    }
}
