/*
 * Editable record of a guild: identity, introduction and announcement texts, icon, lock flag,
 * member counts, creation time, total strength and a permission map.
 */
using System.Collections.Generic;
using BridaFen.GuildModule.Enums;

namespace BridaFen.GuildModule.Models {
    public interface IGuild {
        float TotalStrength { get; set; }
        long Id { get; set; }
        string Name { get; set; }
        string Introduction { get; set; }
        string Announcement { get; set; }
        long IconId { get; set; }
        bool Locked { get; set; }
        int MemberCount { get; set; }
        int MaxMemberCount { get; set; }
        long CreatedAt { get; set; }
        Dictionary<string, Permission> Permissions { get; set; }

        /// <summary>
        /// Gets the permission.
        /// </summary>
        /// <returns>The permission.</returns>
        Permission GetPermission(GuildRank ranking);
    }
}
