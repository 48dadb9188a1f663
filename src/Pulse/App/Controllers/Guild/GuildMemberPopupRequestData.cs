/*
 * Carries what a guild member popup needs: the member, the viewer's permissions, the popup type
 * and the callbacks for its buttons. The first constructor builds a MEMBER popup with promote,
 * demote, kick, accept and cancel callbacks; the second builds a PENDING_MEMBER popup with only
 * accept-member and decline-member callbacks. Each Trigger method invokes its callback if one was
 * supplied, so calling a Trigger whose callback the chosen constructor never set does nothing.
 */
using System;
using BridaFen.Pulse.Presentation.Views.Guild;
using GuildModels = BridaFen.GuildModule.Models;
using GuildEnums = BridaFen.GuildModule.Enums;

namespace BridaFen.Pulse.App.Controllers.Guild
{
    public class GuildMemberPopupRequestData
    {
        public enum PopupType
        {
            MEMBER = 0,
            PENDING_MEMBER,
        }

        /// <summary>
        /// Set only by the constructors and read-only afterwards, so a request never switches
        /// between member and pending-member layouts.
        /// </summary>
        public PopupType Type { get; private set; }
        public GuildModels.IGuildMember GuildMember { get; private set; }
        public GuildModels.IPermission SelfPermission { get; private set; }
        private Action<GuildModels.IGuildMember> PromoteAction = null;
        private Action<GuildModels.IGuildMember> DemoteAction = null;
        private Action<GuildModels.IGuildMember> KickAction = null;
        private Action<GuildModels.IGuildMember> AcceptMemberAction = null;
        private Action<GuildModels.IGuildMember> DeclineMemberAction = null;
        private Action AcceptAction = null;
        private Action CancelAction = null;

        public GuildMemberPopupRequestData(GuildModels.IGuildMember member, GuildModels.IPermission selfPermission, Action<GuildModels.IGuildMember> onPromote,
            Action<GuildModels.IGuildMember> onDemote, Action<GuildModels.IGuildMember> onKick, Action onAccept, Action onCancel)
        {
            Type = PopupType.MEMBER;
            GuildMember = member;
            SelfPermission = selfPermission;
            PromoteAction = onPromote;
            DemoteAction = onDemote;
            KickAction = onKick;
            AcceptAction = onAccept;
            CancelAction = onCancel;
        }

        public GuildMemberPopupRequestData(GuildModels.IGuildMember member, GuildModels.IPermission selfPermission, Action<GuildModels.IGuildMember> onAccept,
             Action<GuildModels.IGuildMember> onDecline)
        {
            Type = PopupType.PENDING_MEMBER;
            GuildMember = member;
            SelfPermission = selfPermission;
            AcceptMemberAction = onAccept;
            DeclineMemberAction = onDecline;
        }


        /// <summary>
        /// Passes the stored GuildMember, so the callback learns which member was acted on without
        /// the popup keeping other state.
        /// </summary>
        public void TriggerPromoteMember()
        {
            if (PromoteAction != null) {
                PromoteAction(GuildMember);
            }
        }

        public void TriggerDemoteMember()
        {
            if (DemoteAction != null) {
                DemoteAction(GuildMember);
            }
        }

        public void TriggerKickMember()
        {
            if (KickAction != null) {
                KickAction(GuildMember);
            }
        }

        public void TriggerAcceptMember()
        {
            if (AcceptMemberAction != null) {
                AcceptMemberAction(GuildMember);
            }
        }

        public void TriggerDeclineMember()
        {
            if (DeclineMemberAction != null) {
                DeclineMemberAction(GuildMember);
            }
        }

        /// <summary>
        /// Unlike the member actions, accept and cancel take no argument.
        /// </summary>
        public void TriggerAccept()
        {
            if (AcceptAction != null) {
                AcceptAction();
            }
        }


        public void TriggerCancel()
        {
            if (CancelAction != null) {
                CancelAction();
            }
        }
    }
}
