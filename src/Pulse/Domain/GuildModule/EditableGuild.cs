/*
 * A working copy of a guild that the player can edit, either for a new guild or for an existing
 * one, with a check of whether the edits differ from the starting point. The new-guild constructor
 * fills fields from the GuildConstants starting values, the given icon and a maximum member count.
 * The copy constructor keeps a reference to the source guild and copies its fields. It clones
 * every Permission, so edits to the copy's permissions do not reach the source. HasChanged
 * compares against that source, and without a source it reports true.
 */
using BridaFen.GuildModule.Constants;
using BridaFen.GuildModule.Enums;
using BridaFen.GuildModule.Models;
using BridaFen.GuildModule.Models.MasterData;
using System;
using System.Collections.Generic;

namespace BridaFen.Pulse.Domain.GuildModule
{
    public class EditableGuild : Guild,IEditableGuild
    {
        /// <summary>
        /// maxMemberCount is stored as given, without any range check.
        /// </summary>
        public EditableGuild(IGuildIcon guildIcon,int maxMemberCount)
        {
            if (guildIcon == null)
            {
                throw new ArgumentNullException("guildIcon == null");
            }

            // There is no Leader entry, so GetPermission for Leader falls back to
            // LEADER_DEFAULT_PERMISSION. Officer, Captain and Member entries hold the shared
            // constant objects themselves, not clones as in the copy constructor.
            Dictionary<string, Permission> initialPermissions = new Dictionary<string, Permission>();
            initialPermissions[GuildRank.Officer.GetPermissionKey()] = GuildConstants.OFFICER_DEFAULT_PERMISSION;
            initialPermissions[GuildRank.Captain.GetPermissionKey()] = GuildConstants.DEFAULT_PERMISSION;
            initialPermissions[GuildRank.Member.GetPermissionKey()] = GuildConstants.DEFAULT_PERMISSION;

            Id = GuildConstants.INITIAL_GUILD_ID;
            Name = GuildConstants.INITIAL_GUILD_NAME;
            Introduction = GuildConstants.INITIAL_GUILD_INTRODUCTION;
            Announcement = GuildConstants.INITIAL_GUILD_ANNOUNCEMENT;
            IconId = guildIcon.Id;
            Locked = GuildConstants.INITIAL_GUILD_LOCKED;
            MemberCount = GuildConstants.INITIAL_GUILD_MEMBER_COUNT;
            MaxMemberCount = maxMemberCount;
            CreatedAt = GuildConstants.INITIAL_GUILD_CREATED_AT;
            Permissions = initialPermissions;
        }

        public EditableGuild(IGuild originalGuild)
        {
            if (originalGuild == null)
            {
                throw new ArgumentNullException("guild == null");
            }

            // This is stored first because every following line reads from OriginalGuild.
            OriginalGuild = originalGuild;

            Dictionary<string, Permission> newPermissions = new Dictionary<string, Permission>();
            // The source's Permissions must not be null, or the loop throws a
            // NullReferenceException. A null value inside it makes CloneGuildPermission throw an
            // ArgumentNullException.
            foreach (KeyValuePair<string, Permission> permissionPair in OriginalGuild.Permissions)
            {
                newPermissions[permissionPair.Key] = CloneGuildPermission(permissionPair.Value);
            }

            Id = OriginalGuild.Id;
            Name = OriginalGuild.Name;
            Introduction = OriginalGuild.Introduction;
            Announcement = OriginalGuild.Announcement;
            IconId = OriginalGuild.IconId;
            Locked = OriginalGuild.Locked;
            MemberCount = OriginalGuild.MemberCount;
            MaxMemberCount = OriginalGuild.MaxMemberCount;
            CreatedAt = OriginalGuild.CreatedAt;
            Permissions = newPermissions;
            // TotalStrength is copied but not compared in HasChanged, so changing only it leaves
            // HasChanged false.
            TotalStrength = OriginalGuild.TotalStrength;
        }

        public IGuild OriginalGuild { get; private set; }

        public bool HasChanged
        {
            get
            {
                // A new guild has no source, so it always counts as changed, even when it has not
                // been edited.
                if (OriginalGuild == null)
                {
                    return true;
                }

                // The key-count test comes first, so checking only this copy's keys is enough:
                // with equal counts, if every key is found in the source, the two key sets match.
                // Example: source {Officer, Member} and copy {Officer, Captain} have equal counts,
                // but Captain is missing from the source, so the result is true.
                if (Id != OriginalGuild.Id ||
                    Name != OriginalGuild.Name ||
                    Introduction != OriginalGuild.Introduction ||
                    Announcement != OriginalGuild.Announcement ||
                    IconId != OriginalGuild.IconId ||
                    Locked != OriginalGuild.Locked ||
                    MemberCount != OriginalGuild.MemberCount ||
                    MaxMemberCount != OriginalGuild.MaxMemberCount ||
                    CreatedAt != OriginalGuild.CreatedAt ||
                    Permissions.Keys.Count != OriginalGuild.Permissions.Keys.Count)
                {
                    return true;
                }

                foreach (string key in Permissions.Keys)
                {
                    if (OriginalGuild.Permissions.ContainsKey(key) == false)
                    {
                        return true;
                    }

                    Permission editablePermission = Permissions[key];
                    Permission originalPermission = OriginalGuild.Permissions[key];

                    // Only the three flags are compared. Example: turning off CanKick for Officer
                    // while the source has it on returns true.
                    if (editablePermission.CanChangeRank != originalPermission.CanChangeRank ||
                        editablePermission.CanKick != originalPermission.CanKick ||
                        editablePermission.CanProcessRequest != originalPermission.CanProcessRequest)
                    {
                        return true;
                    }
                }

                return false;
            }
        }


        /// <summary>
        /// A new Permission object is made, so later edits to it leave the source's object
        /// untouched. The IPermission parameter accepts any implementation.
        /// </summary>
        private Permission CloneGuildPermission(IPermission permission)
        {
            if (permission == null)
            {
                throw new ArgumentNullException("permission == null");
            }

            Permission guildPermission = new Permission();
            guildPermission.CanKick = permission.CanKick;
            guildPermission.CanChangeRank = permission.CanChangeRank;
            guildPermission.CanProcessRequest = permission.CanProcessRequest;
            return guildPermission;
        }
    }
}
