/*
 * Turns a guild's member list into the flat row list the scroller delegate displays. Active
 * members always go under a main section divider. Pending members get their own section above it
 * only when pending display is enabled, the viewer's permissions allow processing requests, and at
 * least one member is pending. Each section is sorted by MemberItemComparer, and member rows route
 * taps back through ClickOnMemberEvent.
 */
using UnityEngine;
using Zenject;
using EnhancedUI.EnhancedScroller;
using BridaFen.GuildModule.Models;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using System.Collections.Generic;
using System;
using BridaFen.Pulse.Domain.GuildModule;

namespace BridaFen.Pulse.App.Controllers.Guild
{
    public class GuildMemberListController : MonoBehaviour
    {
        public enum CellType
        {
            DIVIDER = 0,
            MEMBER = 1
        }

        [Inject]
        ILocalizationService _localizationService;
        
        [SerializeField] GuildMemberListDelegate memberListDelegate;

        bool showPendingMembers;
        List<GuildMemberItemData> memberItemDataList;
        List<IGuildMember> members;
        IPermission selfPermissions;
        /// <summary>
        /// Set by the owning controller; when it is null, tapping a member row does nothing.
        /// </summary>
        public Action<IGuildMember> ClickOnMemberEvent;
        MemberItemComparer memberItemComparer;

        /// <summary>
        /// Created on first use and reused for every sort.
        /// </summary>
        MemberItemComparer MemberComparer {
            get {
                if (memberItemComparer == null) {
                    memberItemComparer = new MemberItemComparer();
                }
                return memberItemComparer;
            }
        }
        
        public void InitializeMemberList(IPermission selfPermissions, List<IGuildMember> members, bool showPendingMembers)
        {
            this.members = members;
            this.selfPermissions = selfPermissions;
            this.showPendingMembers = showPendingMembers;
            CreateList();
            memberListDelegate.InitializeList(memberItemDataList);
        }

        public void CleanResources()
        {
            memberListDelegate.Clear();
        }

        void CreateList()
        {
            // With null members, the previous memberItemDataList is kept and passed to the
            // delegate again.
            if (members != null)
            {
                memberItemDataList = new List<GuildMemberItemData>();

                List<GuildMemberItemData> pendingMembers = new List<GuildMemberItemData>();
                List<GuildMemberItemData> activeMembers = new List<GuildMemberItemData>();

                for (int i = 0; i < members.Count; i++)
                {
                    // Pending members that fail the display or permission check are dropped, not
                    // added to the active list.
                    if (members[i].IsActiveMember)
                    {
                        activeMembers.Add(CreateItemData(members[i]));
                    }
                    else if (showPendingMembers && selfPermissions != null && selfPermissions.CanProcessRequest)
                    {
                        pendingMembers.Add(CreateItemData(members[i]));
                    }
                }

                if (pendingMembers.Count > 0)
                {
                    pendingMembers.Sort(MemberComparer);
                    memberItemDataList.Add(CreateDividerItemData(_localizationService.GetStringForKey("loc_guild_members_pending_section_title")));
                    memberItemDataList.AddRange(pendingMembers);
                }

                // The main divider is added even with no active members, so the list is never
                // empty; e.g. active ranks 1 and 0 plus one pending member with permission give:
                // pending divider, that member, main divider, rank 0, rank 1.
                activeMembers.Sort(MemberComparer);
                memberItemDataList.Add(CreateDividerItemData(_localizationService.GetStringForKey("loc_guild_members_main_section_title")));
                memberItemDataList.AddRange(activeMembers);
            }
        }

        GuildMemberItemData CreateItemData(IGuildMember member)
        {
            GuildMemberItemData item = new GuildMemberItemData();

            item.CellType = CellType.MEMBER;
            item.GuildMember = member;
            item.ClickOnItemEvent = ClickOnCellMemberHandler;

            return item;
        }

        GuildMemberItemData CreateDividerItemData(string title)
        {
            GuildMemberItemData item = new GuildMemberItemData();

            item.CellType = CellType.DIVIDER;
            item.DividerTitle = title;

            return item;
        }

        void ClickOnCellMemberHandler(GuildMemberItemData itemData)
        {
            if (ClickOnMemberEvent != null)
            {
                ClickOnMemberEvent(itemData.GuildMember);
            }
        }

        /// <summary>
        /// Sorts by Rank ascending, then by LastLoginAt with the latest login first, then by name.
        /// </summary>
        class MemberItemComparer : IComparer<GuildMemberItemData>
        {
            public int Compare(GuildMemberItemData x, GuildMemberItemData y)
            {
                int res = x.GuildMember.Rank.CompareTo(y.GuildMember.Rank);

                if (res == 0)
                {
                    // The arguments are swapped so a more recent login sorts earlier; e.g. equal
                    // ranks with logins at 10:00 and 09:00 put the 10:00 member first.
                    res = y.GuildMember.LastLoginAt.CompareTo(x.GuildMember.LastLoginAt);

                    if (res == 0)
                    {
                        return x.GuildMember.Name.CompareTo(y.GuildMember.Name);
                    }
                }

                return res;
            }
        }
    }
}
