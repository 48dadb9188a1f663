/*
 * Abstract base for the guild tab sub scenes, which must provide refresh, initial-state loading
 * and cleanup. It gives them a shared loading overlay and a common reaction to guild error
 * actions: refresh-type actions fire OnGoToInitialState, and CLOSE_POPUP clears the popup stack
 * when it holds anything.
 */
using System;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.GuildModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Presentation.Views.Guild;
using UnityEngine;
using Zenject;
using GuildErrors = BridaFen.GuildModule.Constants.GuildErrors;

namespace BridaFen.Pulse.App.Controllers.Guild
{
    public abstract class GuildSubSceneController : MonoBehaviour
    {
        [Inject]
        private ILoadingService _loadingService;

        [Inject]
        private IPopupService _popupService;

        private LoadingType loadingType;
        public Action OnRefresh;
        public Action OnGoToInitialState;

        public abstract void Refresh();
        public abstract void LoadInitialState();

        public abstract void CleanResources();

        protected virtual void StartLoading(bool showImmediately = false)
        {
            // The chosen type is stored so StopLoading stops the same overlay; false picks the
            // time-based spinner, true the plain spinner. Locking follows starting, and unlocking
            // precedes stopping.
            loadingType = !showImmediately ? LoadingType.TimeBasedSpinnerOverlay : LoadingType.SpinnerOverlay;
            _loadingService.StartLoading(loadingType);
            _loadingService.LockLoading(true);
        }

        protected virtual void StopLoading()
        {
            _loadingService.LockLoading(false);
            _loadingService.StopLoading(loadingType);
        }

        protected virtual void ExcecuteErrorAction(GuildErrors.Actions errorAction)
        {
            switch (errorAction)
            {
                // Actions not listed here are ignored just like NONE.
                case GuildErrors.Actions.NONE:
                    break;
                case GuildErrors.Actions.REFRESH_GUILD:
                case GuildErrors.Actions.REFRESH_GUILD_LIST:
                    //Causes the controller to reset back to initial state.
                    if (OnGoToInitialState != null)
                        OnGoToInitialState();
                    break;
                case GuildErrors.Actions.CLOSE_POPUP:
                    if (_popupService.StackCount > 0)
                        _popupService.ClearStack();
                    break;
            }
        }
    }
}
