/*
 * Shows the sign-in, sign-out and achievements panels that match the social service's
 * authentication state, and toggles sign-in from a single button. OnAuthenticate either signs in
 * behind a spinner, with success and error callbacks, or signs out at once. Either way it records
 * the choice under "social_enabled" in local storage. While the user is signed in, a coroutine
 * checks once a second and redraws the panels when authentication drops.
 */
using System.Collections;
using BridaFen.Infraestructure.SocialeModule.Services;
using BridaFen.Infrastructure.LocalStorage.Services;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.App.Services;
using UnityEngine.UI;
using Zenject;
using BridaFen.Pulse.App.LoadingModule;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace BridaFen.Pulse.App.Controllers.SocialModule
{
    public class SocialController : MonoBehaviour
    {
        [Inject]
        ISocialService _socialModule;

        [Inject]
        ILocalizationService _localizationService;

        [Inject]
        ILocalStorageService _localStorageService;

        [Inject]
        ILoadingService _loadingService;

        [Inject]
        IPopupService _popupService;

        [Inject]
        IPopupRequestService _popupRequestService;

        [SerializeField]
        GameObject achievementsContainer;
        [SerializeField]
        GameObject loginContainer;
        [SerializeField]
        GameObject logoutContainer;

        [SerializeField]
        bool useDebug;
        [SerializeField]
        Text debugBox;

        /// <summary>
        /// Because this field is static, every instance's debug box shows the same text, and
        /// nothing in this class changes it.
        /// </summary>
        public static string ErrorMessage = "NO ERROR";

        LoadingType loadingType = LoadingType.SpinnerOverlay;

        private void Start()
        {
            ShowCurrentSocialState();

            if (_socialModule.IsAuthenticated)
            {
                StartCoroutine(CheckCurrentSocialState());
            }
        }

        private void ShowCurrentSocialState()
        {
            ShowAuthorize(_socialModule.IsAuthenticated);
            ShowAchivements(_socialModule.IsAuthenticated);
            if (debugBox != null)
            {
                // With debugging on, the box shows ErrorMessage and the type name of Unity's
                // active Social platform.
                debugBox.text = useDebug ? $"{ErrorMessage}\n###\n{Social.Active.GetType().Name}" : string.Empty;
            }
        }
        private void ShowAuthorize(bool isAuthenticated)
        {
            loginContainer.SetActive(!isAuthenticated);
            logoutContainer.SetActive(isAuthenticated);
        }
        private void ShowAchivements(bool isAuthenticated)
        {
            achievementsContainer.SetActive(isAuthenticated);
        }

        private IEnumerator CheckCurrentSocialState()
        {
            // The loop ends only when the service reports the user as not authenticated. A
            // sign-out made through OnAuthenticate already redraws the panels right away.
            while (_socialModule.IsAuthenticated)
            {
                yield return new WaitForSeconds(1);
            }

            ShowAuthorize(_socialModule.IsAuthenticated);
            ShowAchivements(_socialModule.IsAuthenticated);
        }

        public void OnAuthenticate()
        {
            bool isAuthenticated = _socialModule.IsAuthenticated;

            if (!isAuthenticated)
            {
                ShowLoading();

                // The flag is saved before SignIn, so it stays true even if sign-in then fails.
                _localStorageService.Save("social_enabled", true);

                _socialModule.SignIn(OnAuthenticateSuccess, new System.Action(OnAuthenticateError));
            }
            else
            {
                _localStorageService.Save("social_enabled", false);

                _socialModule.SignOut();

                ShowCurrentSocialState();
            }
        }

        public void OnAchievements()
        {
            _socialModule.ShowAchievements();
        }

        private void OnAuthenticateSuccess()
        {
            HideLoading();

            ShowCurrentSocialState();

            // A new polling loop is started here so that a later loss of authentication is still
            // noticed.
            StartCoroutine(CheckCurrentSocialState());
        }

        private void OnAuthenticateError()
        {
            ShowCurrentSocialState();

            var title = _localizationService.GetStringForKey("loc_social_login_error_title");
            var message = _localizationService.GetStringForKey("loc_social_login_error_message");
            // HideLoading is handed to the popup instead of being called here, so the spinner is
            // not stopped directly when an error occurs.
            var popupModel = _popupRequestService.GetSimpleOKPopup("StandardPopup", title, message, 
                HideLoading, null, false, true);
            _popupService.Push(popupModel, LoadingType.TimeBasedSpinnerOverlay, false, false);
        }

        private void ShowLoading()
        {
            _loadingService.StartLoading(loadingType);
        }

        private void HideLoading()
        {
            _loadingService.StopLoading(loadingType);
        }
    }
}
