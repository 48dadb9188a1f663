/*
 * Edits or creates a guild from the scene model. Initialize builds an editable guild and hands it
 * to the info and permission edit controllers; the guild is empty when creating without a supplied
 * guild. AcceptChanges later submits that same object. An unchanged guild skips the service call
 * and pops straight back. Otherwise a locked spinner overlay covers the Create or Edit request
 * until the success or error callback releases it. Errors go through the error controller, whose
 * callback maps the error code to a guild error action and pops the scene for either refresh
 * action.
 */
using BridaFen.GuildModule;
using BridaFen.GuildModule.Constants;
using BridaFen.Pulse.App.Common.SceneModelRequests;
using BridaFen.Pulse.App.Controllers.ErrorController;
using BridaFen.Pulse.App.Controllers.Guild;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.ErrorModule.Constants;
using BridaFen.Pulse.Domain.GuildModule;
using BridaFen.Pulse.Domain.GuildModule.Services;
using BridaFen.Pulse.Domain.Models;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.SceneControllers
{
    public class GuildEditSceneController : BaseNavigationSceneController<GuildEditSceneModel>
    {
        [Inject]
        IPulseGuildService _guildService;

        [Inject]
        IErrorController _errorController;

        [Inject]
        ILoadingService _loadingService;

        [SerializeField]
        GuildInfoEditController guildInfoEditController;
        [SerializeField]
        GuildPermissionEditController guildPermissionEditController;

        /// <summary>
        /// Shared between Initialize and AcceptChanges; the edit controllers receive this same
        /// instance, so their edits are what HasChanged and the service calls see. It stays null
        /// until Initialize runs.
        /// </summary>
        IEditableGuild editableGuild;
        LoadingType loadingType = LoadingType.SpinnerOverlay;

        public GuildEditSceneController() : base()
        {

        }

        public override void Initialize()
        {
            base.Initialize();

            // A new empty guild is used only when creating without a supplied guild; creating with
            // a guild present still goes through GetEditableGuild.
            if (_modelData.IsCreatingGuild && _modelData.Guild == null)
                editableGuild = _guildService.GetEmptyEditableGuild();
            else
                editableGuild = _guildService.GetEditableGuild(_modelData.Guild);
            
            guildInfoEditController.Initialize(_modelData.IsCreatingGuild, editableGuild, _modelData.GuildLeaderName);
            guildPermissionEditController.Initialize(_guildService.GetEditablePermission(editableGuild));
        }

        public void AcceptChanges()
        {
            if (!editableGuild.HasChanged)
            {
                GoToGuildMainScene();
                return;
            }

            // The overlay is started and locked before the request so that StopLoading in either
            // callback balances it.
            StartLoading();
            if (_modelData.IsCreatingGuild)
                _guildService.Create<GuildResponseBase>(editableGuild, OnEditGuildSuccess, OnEditGuildError);
            else
                _guildService.Edit<GuildResponseBase>(editableGuild, OnEditGuildSuccess, OnEditGuildError);
        }

        void OnEditGuildSuccess(GuildResponseBase guildResponse)
        {
            StopLoading();
            GoToGuildMainScene();
        }

        void OnEditGuildError(IErrors error)
        {
            StopLoading();
            // The lambda runs the action derived from this error's code; ErrorAction.NONE is
            // passed as the controller's own action.
            _errorController.ProcessError(error, () => { ExcecuteErrorAction(GuildErrors.GetActionFromErrorCode(error.ErrorCode)); }, ErrorConstants.ErrorAction.NONE);
        }

        void ExcecuteErrorAction(GuildErrors.Actions errorAction)
        {
            switch (errorAction)
            {
                case GuildErrors.Actions.NONE:
                    break;
                case GuildErrors.Actions.REFRESH_GUILD:
                    GoToGuildMainScene();
                    break;
                case GuildErrors.Actions.REFRESH_GUILD_LIST:
                    GoToGuildMainScene();
                    break;
                default:
                    break;
            }
        }

        void GoToGuildMainScene()
        {
            // Pops this scene with a black-screen transition; used both after a successful save
            // and for the refresh error actions.
            _screenNavigationService.PopScene(LoadingType.BlackScreen);
        }

        void StartLoading()
        {
            _loadingService.StartLoading(loadingType);
            _loadingService.LockLoading(true);
        }

        void StopLoading()
        {
            // Unlocks before stopping, the reverse of the order in StartLoading.
            _loadingService.LockLoading(false);
            _loadingService.StopLoading(loadingType);
        }

    }
}
