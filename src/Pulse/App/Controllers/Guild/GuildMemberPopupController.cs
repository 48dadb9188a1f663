/*
 * Drives a popup about one guild member from the GuildMemberPopupRequestData held in _modelData.
 * Initialize does nothing without request data; otherwise it caches the current gamer's guild
 * state and passes this controller to the view, which reads the properties below to lay out its
 * buttons. The member-action Click methods run their callback only when the matching Can check
 * passes, and every Click method then closes the popup.
 */
using System;
using UnityEngine;
using BridaFen.MVP.Popups.Base;
using Zenject;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Presentation.Views.Guild;
using BridaFen.GuildModule.Enums;
using GuildModels = BridaFen.GuildModule.Models;
using GuildEnums = BridaFen.GuildModule.Enums;

namespace BridaFen.Pulse.App.Controllers.Guild
{
    public class GuildMemberPopupController : BasePopupController<GuildMemberPopupRequestData>
    {
        [Inject]
        private IGamerService _gamerService;

        [SerializeField]
        private GuildMemberPopupView guildMemberPopupView = null;

        /// <summary>
        /// Filled only by Initialize; the self and rank properties read it, so they fail before
        /// Initialize or when no request data was given.
        /// </summary>
        private GuildModels.Gamer.IGamerGuild gamerGuild;

        public override void Initialize()
        {
            if (_modelData != null) {
                gamerGuild = _gamerService.GetCurrentGamer().GamerGuild;
                guildMemberPopupView.Initialize(this);
            }
        }

        public GuildModels.IGuildMember GuildMember {
            get { return _modelData.GuildMember; }
        }

        public GuildModels.IPermission SelfPermission {
            get { return _modelData.SelfPermission; }
        }

        public GuildMemberPopupRequestData.PopupType PopupType {
            get { return _modelData.Type; }
        }

        public static class PopupTypeEnum
        {
            public const GuildMemberPopupRequestData.PopupType ACTIVE_MEMBER = GuildMemberPopupRequestData.PopupType.MEMBER;
        }

        public bool IsViewingSelf {
            // Compares gamer ids, so any member record carrying the current gamer's id counts as
            // self.
            get { return gamerGuild.GuildMember.GamerId == GuildMember.GamerId; }
        }

        public bool ButtonsVisible {
            // True only when viewing another member whose rank the current gamer's rank outranks
            // per IsHigherRank; each Visible property adds a permission check on top of this.
            get { return !IsViewingSelf && gamerGuild.Rank.IsHigherRank(GuildMember.Rank); }
        }

        public bool PromoteVisible {
            get { return ButtonsVisible && SelfPermission.CanChangeRank; }
        }

        public bool DemoteVisible {
            get { return ButtonsVisible && SelfPermission.CanChangeRank; }
        }

        public bool KickVisible {
            get { return ButtonsVisible && SelfPermission.CanKick; }
        }

        public bool CanPromote {
            // Visible decides whether a button appears, Can whether it acts; a promote rank of
            // None from GetPromoteRank rules promotion out.
            get { return SelfPermission.CanChangeRank && gamerGuild.GuildMember.GetPromoteRank(GuildMember) != GuildEnums.GuildRank.None; }
        }

        public bool CanDemote {
            get { return SelfPermission.CanChangeRank && gamerGuild.GuildMember.GetDemoteRank(GuildMember) != GuildEnums.GuildRank.None; }
        }

        public bool CanKick {
            get { return SelfPermission.CanKick && gamerGuild.GuildMember.CanKick(GuildMember); }
        }

        public bool CanAcceptMember
        {
            // Accept and decline both hinge on CanProcessRequest alone, with no rank check.
            get { return SelfPermission.CanProcessRequest; }
        }

        public bool CanDeclineMember
        {
            get { return SelfPermission.CanProcessRequest; }
        }


        /// <summary>
        /// Closes even when CanPromote is false, as the other Click methods do.
        /// </summary>
        public void ClickPromote()
        {
            if (CanPromote) {
                _modelData.TriggerPromoteMember();
            }
            Close();
        }

        public void ClickDemote()
        {
            if (CanDemote) {
                _modelData.TriggerDemoteMember();
            }
            Close();
        }

        public void ClickKick()
        {
            if (CanKick) {
                _modelData.TriggerKickMember();
            }
            Close();
        }

        public void ClickAcceptMember()
        {
            if (CanAcceptMember) {
                _modelData.TriggerAcceptMember();
            }
            Close();
        }

        public void ClickDeclineMember()
        {
            if (CanDeclineMember) {
                _modelData.TriggerDeclineMember();
            }
            Close();
        }

        /// <summary>
        /// No check here; the request data skips a callback that was never supplied.
        /// </summary>
        public void ClickAccept()
        {
            _modelData.TriggerAccept();
            Close();
        }

        public void ClickCancel()
        {
            _modelData.TriggerCancel();
            Close();
        }
    }

}
