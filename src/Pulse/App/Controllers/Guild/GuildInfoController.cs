/*
 * Drives the guild info sub-scene for the player's own guild. Refresh requests guild detail for
 * the gamer's guild id; on success it stores the guild and leader, toggles the edit control from
 * the rank's privileges, and fills the header in read-only mode along with the description.
 * Leaving goes through a localized confirm popup, then a Leave request that returns the parent to
 * its initial state. ManageGuild pushes the edit scene with the stored guild. Every request
 * failure stops loading and hands the error to the error controller.
 */
using UnityEngine;
using Zenject;
using BridaFen.Pulse.Presentation.Views.Guild;
using BridaFen.Pulse.Domain.GuildModule.Services;
using BridaFen.GuildModule;
using BridaFen.Pulse.Domain.Models;
using BridaFen.GuildModule.Constants;
using BridaFen.Pulse.App.Controllers.ErrorController;
using BridaFen.GuildModule.Models;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.MVP.Popups.Messages;
using BridaFen.Pulse.App.Common.SceneModelRequests;
using BridaFen.MVP.Scenes.Messages;
using BridaFen.Pulse.App.Services;
using BridaFen.GuildModule.Models.MasterData;
using BridaFen.Pulse.Domain.ErrorModule.Constants;

namespace BridaFen.Pulse.App.Controllers.Guild
{
    public class GuildInfoController : GuildSubSceneController
    {
        [Inject]
        IPulseGuildService _guildService;

        [Inject]
        IErrorController _errorController;

        [Inject]
        ILocalizationService _localizationService;

        [Inject]
        ILoadingService _loadingService;

        [Inject]
        IScreenNavigationService _screenNavigationService;

        [Inject]
        ISceneRequestService _sceneRequestService;

        [Inject]
        IPopupRequestService _popupRequestService;
        
        [Inject]
        IPopupService _popupService;

        [SerializeField] GuildDescriptionController guildDescriptionController;
        [SerializeField] GuildHeaderController guildHeaderController;
        [SerializeField] GuildInfoView guildInfoView;

        IGuild guild;
        IGuildMember guildLeader;
        
        /// <summary>
        /// Evaluated on each read: maps the gamer's current guild rank to its privilege entry and
        /// returns its Edit flag.
        /// </summary>
        bool CanEditGuild
        {
            get
            {
                IGuildPrivilege privileges = _guildService.GetPrivilegeForRank(_guildService.GamerGuild.Rank);

                return privileges.Edit;
            }
        }

        public override void LoadInitialState()
        {
            guildDescriptionController.LoadInitialState();
        }

        public override void CleanResources()
        {
            guildHeaderController.CleanResources();
        }

        public override void Refresh()
        {
            StartLoading(false);

            // Both outcomes call StopLoading, balancing the StartLoading above.
            _guildService.Detail<GuildResponseBase>(_guildService.GamerGuild.Id, OnGuildDetailSuccess, OnGeneralGuildError);
        }

        public void LeaveGuild()
        {
            PopupRequestModel popupModel =
                _popupRequestService.GetSimpleDecisionPopup(_localizationService.GetStringForKey("loc_guild_leave_title"), 
                    _localizationService.GetStringForKey("loc_guild_leave_message"), OnLeaveGuildAccept);
            
            _popupService.Push(popupModel, LoadingType.TimeBasedSpinnerOverlay);
        }
        
        public void ManageGuild()
        {
            bool canClose = false;
            // Relies on a successful Refresh having stored guild and guildLeader; the false flag
            // is passed as the edit scene's canClose parameter.
            object[] parameters = { guild, guildLeader.Name, canClose };
            GuildEditSceneRequestModel sceneRequestModel =
                _sceneRequestService.BuildSceneRequestModel<GuildEditSceneRequestModel>("GuildEditScene", SceneRequestType.Push, parameters);

            _screenNavigationService.Push(sceneRequestModel, LoadingType.BlackScreen, false, true);
        }

        void OnLeaveGuildAccept()
        {
            StartLoading(false);
            _guildService.Leave<GuildResponseBase>(OnLeaveGuildSuccess, OnGeneralGuildError);
        }

        void OnLeaveGuildSuccess(GuildResponseBase guildResponse)
        {
            StopLoading();

            // Null check because no handler may be subscribed to the base class event.
            if (OnGoToInitialState != null)
            {
                OnGoToInitialState();
            }
        }

        void OnGuildDetailSuccess(GuildResponseBase guildResponse)
        {
            StopLoading();
            guild = guildResponse.Guild;
            guildLeader = guildResponse.GetLeader();
            // Edit control visibility is computed after the response arrives, from the rank stored
            // in GamerGuild rather than from the response.
            guildInfoView.SetView(CanEditGuild);
            guildHeaderController.InitializeInfoGuildHeader(guild, guildLeader.Name);
            guildDescriptionController.InitializeInfoDescription(guild);
        }

        void OnGeneralGuildError(IErrors error)
        {
            StopLoading();
            // The lambda turns the error code into a sub-scene action through GuildErrors and
            // executes it; ProcessError receives NONE as its extra action argument.
            _errorController.ProcessError(error,
                () => { ExcecuteErrorAction(GuildErrors.GetActionFromErrorCode(error.ErrorCode)); },
                ErrorConstants.ErrorAction.NONE);
        }
    }
}
