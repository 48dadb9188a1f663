/*
 * Drives the guild war scene. Loading fetches the current event and war through the refresher
 * controller behind a spinner and passes them to each child controller that is present. It then
 * starts periodic refreshes unless that first fetch failed. When the header controller raises
 * OnTimeOut, a new fetch runs after a random delay of up to one second, with retryIfNoWar set. Any
 * fetch error enters the error state, stops refreshing, detaches the timeout handler and shows the
 * error, whose callback pops the scene.
 */
using System.Collections;
using BridaFen.Pulse.App.Common.SceneModelRequests;
using BridaFen.Pulse.App.Controllers.ErrorController;
using BridaFen.Pulse.App.Controllers.GuildWar;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.PresentationStates.States;
using Zenject;
using UnityEngine;
using System;
using BridaFen.Pulse.Domain.GuildWarModule.Aggregates;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.App.Controllers.Common;

namespace BridaFen.Pulse.App.Controllers.SceneControllers
{
    public class GuildWarSceneController : BaseNavigationSceneController<GuildWarSceneModel>
    {
        [Inject]
        ILoadingService _loadingService;
        [Inject]
        IErrorController _errorController;

        [SerializeField]
        GuildWarRewardButtonController    guildWarRewardButtonController;
        [SerializeField]
        GuildWarHeaderController          guildWarHeaderController;
        [SerializeField]
        GuildWarMemberListController guildWarMemberListController;
        [SerializeField]
        GuildWarRefresherController guildWarRefresherController;
        [SerializeField]
        GuildWarStateController guildWarStateController;
        [SerializeField]
        GuildWarWinningStateController guildWarWinningStateController;
        [SerializeField]
        BasePresentationState errorState;

        RadioSubmenu currentTab;
        /// <summary>
        /// Set by HandleError and checked in Load, so periodic refreshes are not started after a
        /// failed first fetch.
        /// </summary>
        bool thereIsGuildWarError;
        LoadingType loadingType = LoadingType.SpinnerOverlay;

        void StartLoading()
        {
            _loadingService.StartLoading(loadingType);
        }

        void StopLoading()
        {
            _loadingService.StopLoading(loadingType);
        }

        #region Refresh

        void OnTimeOut()
        {
            // Wait random time to call the api to prevent all the users from refreshing at the same time
            float waitTime = UnityEngine.Random.Range(0f, 1f);
            StartCoroutine(ForceRefresh(waitTime, true));
        }

        /// <summary>
        /// The spinner starts before any wait, and ready is set by either callback, so StopLoading
        /// runs once a reply arrives.
        /// </summary>
        IEnumerator ForceRefresh(float waitTime = 0, bool retryIfNoWar = false)
        {
            StartLoading();
            if (waitTime > 0)
                yield return new WaitForSeconds(waitTime);
            bool ready = false;
            guildWarRefresherController.GetGuildWarDetails(
                (IEvent currentGuildWarEvent, IGuildWar guildWar) =>
                {
                    Refresh(currentGuildWarEvent, guildWar);
                    ready = true;
                },
                (IErrors error) => {
                    errorState.EnterState();
                    HandleError(error);
                    ready = true;
                },
                retryIfNoWar
            );

            while (!ready)
                yield return null;

            StopLoading();
        }

        /// <summary>
        /// Each child controller is optional; a null serialized reference is skipped.
        /// </summary>
        void Refresh(IEvent currentGuildWarEvent, IGuildWar guildWar)
        {
            if (guildWarRewardButtonController != null)
                guildWarRewardButtonController.Refresh(currentGuildWarEvent, guildWar);
            if (guildWarMemberListController != null)
                guildWarMemberListController.Refresh(guildWar);
            if (guildWarHeaderController != null)
                guildWarHeaderController.Refresh(currentGuildWarEvent, guildWar);
            if (guildWarStateController != null)
                guildWarStateController.Refresh(currentGuildWarEvent, guildWar);
            if (guildWarWinningStateController != null)
                guildWarWinningStateController.Refresh(guildWar);
        }

        #endregion

        #region Handle errors

        void HandleError(IErrors error)
        {
            thereIsGuildWarError = true;

            // Detaching the timeout handler and stopping the refresher ends both sources of
            // further fetches after an error.
            guildWarHeaderController.OnTimeOut -= OnTimeOut;
            guildWarRefresherController.StopRefresh();

            _errorController.ProcessError(error,
                () =>
                {
                    _screenNavigationService.PopScene(LoadingType.BlackScreen);
                },
                Domain.ErrorModule.Constants.ErrorConstants.ErrorAction.NONE
            );
        }

        #endregion

        #region Initial overrides

        public override void Deinitialize()
        {
            base.Deinitialize();

            guildWarHeaderController.OnTimeOut -= OnTimeOut;
            guildWarRefresherController.StopRefresh();
        }

        public override IEnumerator Load()
        {
            yield return StartCoroutine(base.Load());           

            // Attached before the first fetch; HandleError and Deinitialize detach it.
            guildWarHeaderController.OnTimeOut += OnTimeOut;
            yield return StartCoroutine(ForceRefresh(0, false));

            if (!thereIsGuildWarError)
            {
                // Periodic results go through Refresh and HandleError, the same paths as the first
                // fetch.
                guildWarRefresherController.StartRefresh(
                    Refresh,
                    HandleError
                );
            }
        }

        #endregion
    }
}
