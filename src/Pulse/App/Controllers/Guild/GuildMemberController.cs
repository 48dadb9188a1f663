/*
 * Shows a guild's header and member list and runs member management actions. Refresh without
 * arguments targets the player's own guild and records the player's member entry; the overload
 * takes another guild's id, with 0 meaning the player's own guild. RetrieveGuild clears cached
 * state and requests guild detail; on success it derives the player's permissions from their rank
 * and passes them to the list. Clicking a member opens an active or pending member popup whose
 * actions send rank, kick or join-request calls. Each success raises OnRefresh instead of patching
 * local data.
 */
using UnityEngine;
using Zenject;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.Domain.GuildModule.Services;
using BridaFen.GuildModule.Models;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.App.Controllers.ErrorController;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.MVP.Popups.Messages;
using System.Collections.Generic;
using BridaFen.GuildModule;
using BridaFen.GuildModule.Constants;

namespace BridaFen.Pulse.App.Controllers.Guild
{
    public class GuildMemberController:GuildSubSceneController
    {
        [Inject]
        IPulseGuildService _guildService;

        [Inject]
        IErrorController _errorController;

        [Inject]
        IPopupRequestService _popupRequestService;

        [Inject]
        IPopupService _popupService;

        [SerializeField] GuildHeaderController guildHeaderController;
        [SerializeField] GuildMemberListController listController;
        /// <summary>
        /// When false, the list omits the pending section regardless of permissions.
        /// </summary>
        [SerializeField] bool showPendingMembers = true;

        IGuild guild;
        List<IGuildMember> members;
        GuildMember guildLeader;
        /// <summary>
        /// Only the parameterless Refresh sets this, so calling the overload directly keeps
        /// whatever member entry was recorded before.
        /// </summary>
        IGuildMember self;
        IPermission selfPermissions;
        /// <summary>
        /// 0 selects the player's own guild; any other value is fetched as a foreign guild whose
        /// members cannot be clicked.
        /// </summary>
        long guildId;

        public override void LoadInitialState()
        {

        }

        public override void CleanResources()
        {
            guildHeaderController.CleanResources();
            listController.CleanResources();
        }

        public override void Refresh()
        {
            self = (_guildService.GamerGuild != null) ? _guildService.GamerGuild.GuildMember : null;
            Refresh(0, false);
        }

        public void Refresh(long guildId, bool showImmediately, System.Action onInitialStateReset = null)
        {
            StartLoading(showImmediately);
            this.guildId = guildId;

            if (onInitialStateReset != null)
            {
                // Removing before adding keeps a single subscription when the same handler is
                // passed on repeated refreshes.
                OnGoToInitialState -= onInitialStateReset;
                OnGoToInitialState += onInitialStateReset;
            }

            RetrieveGuild();
        }

        void ProcessData()
        {
            guildHeaderController.InitializeInfoGuildHeader(guild, guildLeader.Name);
            listController.InitializeMemberList(selfPermissions, members, showPendingMembers);
        }

        void RetrieveGuild()
        {
            // Cleared before each request so nothing from a previous guild survives a failed
            // fetch.
            guildLeader = null;
            guild = null;
            members = null;
            selfPermissions = null;

            if (guildId == 0)
            {
                listController.ClickOnMemberEvent = ClickOnMemberHandler;

                if (_guildService.GamerGuild != null && _guildService.GamerGuild.IsInGuild)
                {
                    _guildService.Detail<GuildResponseBase>(_guildService.GamerGuild.Id, OnRetrieveGuildSuccess, OnGuildError);
                }
                else
                {
                    // With no guild to show, the object is activated and loading ends without a
                    // request, leaving the header and list as they were.
                    gameObject.SetActive(true);
                    StopLoading();
                }
            }
            else
            {
                listController.ClickOnMemberEvent = null;
                _guildService.Detail<GuildResponseBase>(guildId, OnRetrieveGuildSuccess, OnGuildError);
            }
        }

        void OnRetrieveGuildSuccess(GuildResponseBase response)
        {
            guildLeader = response.GetLeader();
            guild = response.Guild;
            // Copies the response members into a new list that is handed to the list controller.
            members = new List<IGuildMember>(response.Members);
            // Permissions come from the fetched guild's table for the player's rank; with no
            // player entry the list gets null and hides pending members.
            selfPermissions = (self == null) ? null : guild.GetPermission(self.Rank);

            gameObject.SetActive(true);

            ProcessData();

            StopLoading();
        }

        void OnGuildActionSuccess(GuildResponseBase response)
        {
            StopLoading();

            // Raises OnRefresh rather than editing members locally; if nothing is subscribed, the
            // shown list stays unchanged.
            if (OnRefresh != null)
            {
                OnRefresh();
            }
        }

        void OnGuildError(IErrors error)
        {
            StopLoading();
            _errorController.ProcessError(error,
                () => { ExcecuteErrorAction(GuildErrors.GetActionFromErrorCode(error.ErrorCode)); },
                Domain.ErrorModule.Constants.ErrorConstants.ErrorAction.NONE);
        }

        void ClickOnMemberHandler(IGuildMember member)
        {
            PopupRequestModel popupModel;

            if (member.IsActiveMember)
            {
                popupModel = _popupRequestService.GetGuildMemberPopup(member, selfPermissions, PromoteMember, DemoteMember, KickMember, OkMemberPopup, CloseMemberPopup);
            }
            else
            {
                popupModel = _popupRequestService.GetGuildPendingMemberPopup(member, selfPermissions, AcceptMember, DeclineMember);
            }
            _popupService.Push(popupModel, LoadingType.SpinnerOverlay);
        }

        void PromoteMember(IGuildMember member)
        {
            StartLoading(false);
            // The target rank is computed by the player's own member entry for this member, so
            // self must be set.
            _guildService.ChangeRank<GuildResponseBase>(member.GamerId, self.GetPromoteRank(member), OnGuildActionSuccess, OnGuildError);
        }

        void DemoteMember(IGuildMember member)
        {
            StartLoading(false);
            _guildService.ChangeRank<GuildResponseBase>(member.GamerId, self.GetDemoteRank(member), OnGuildActionSuccess, OnGuildError);
        }

        void KickMember(IGuildMember member)
        {
            StartLoading(false);
            _guildService.Kick<GuildResponseBase>(member.GamerId, OnGuildActionSuccess, OnGuildError);
        }

        void AcceptMember(IGuildMember member)
        {
            StartLoading(false);
            // true accepts the join request; DeclineMember sends false through the same call.
            _guildService.Process<GuildResponseBase>(member.GamerId, true, OnGuildActionSuccess, OnGuildError);
        }

        void DeclineMember(IGuildMember member)
        {
            StartLoading(false);
            _guildService.Process<GuildResponseBase>(member.GamerId, false, OnGuildActionSuccess, OnGuildError);
        }

        void OkMemberPopup()
        {

        }

        void CloseMemberPopup()
        {

        }
    }
}
