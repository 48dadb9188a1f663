/*
 * A guild record read from JSON under the listed property names, with a permission map keyed by
 * each rank's permission key string. GetPermission resolves a rank's abilities: a stored entry
 * wins, and otherwise the leader default or the general default from GuildConstants is returned.
 * ToString builds a one-line text dump of the main fields and every permission entry.
 */
using BridaFen.GuildModule.Constants;
using BridaFen.GuildModule.Enums;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace BridaFen.GuildModule.Models
{
    public class Guild : IGuild
    {
        public Guild()
        {
        }

        [JsonProperty("totalStrength")]
        public float TotalStrength { get; set; }
        [JsonProperty("id")]
        public long Id { get; set; }
        [JsonProperty("name")]
        public string Name { get; set; }
        [JsonProperty("introduction")]
        public string Introduction { get; set; }
        [JsonProperty("announcement")]
        public string Announcement { get; set; }
        [JsonProperty("iconId")]
        public long IconId { get; set; }
        [JsonProperty("locked")]
        public bool Locked { get; set; }
        [JsonProperty("memberCount")]
        public int MemberCount { get; set; }
        [JsonProperty("maxMemberCount")]
        public int MaxMemberCount { get; set; }
        [JsonProperty("createdAt")]
        public long CreatedAt { get; set; }
        [JsonProperty("permissions")]
        public Dictionary<string, Permission> Permissions { get; set; }

        /// <summary>
        /// Example: if Permissions has no Officer entry, Officer gets DEFAULT_PERMISSION with every
        /// ability false, not OFFICER_DEFAULT_PERMISSION. Only Leader has its own fallback.
        /// </summary>
        public Permission GetPermission(GuildRank ranking)
        {
            Permission currentRankPermission;
            // Permissions stays null when the JSON has no "permissions" field or when the default
            // constructor is used, so the null check is needed before the lookup.
            if (Permissions != null &&
                Permissions.TryGetValue(ranking.GetPermissionKey(), out currentRankPermission))
            {
                return currentRankPermission;
            }

            if (ranking == GuildRank.Leader)
            {
                return GuildConstants.LEADER_DEFAULT_PERMISSION;
            }

            return GuildConstants.DEFAULT_PERMISSION;
        }

        public override string ToString()
        {
            // Introduction, Announcement, MaxMemberCount and TotalStrength are left out of the
            // text. Each permission value is printed through its own ToString.
            var result = string.Format("{0} {1} {2} {3} {4} {5}",
                Id, Name, IconId, Locked, MemberCount, CreatedAt);

            if (Permissions != null)
            {
                result += " Permission ";
                foreach (var tempPermission in Permissions)
                {
                    result += string.Format(" {0} : {1} ", tempPermission.Key, tempPermission.Value);
                }
            }

            return result;
        }
    }
}
