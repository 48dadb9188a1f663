/*
 * Carries the editable guild settings, which are everything from creation except the name, and
 * GuildRepository posts them as the JSON body to the edit endpoint.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using BridaFen.GuildModule.Models;

namespace BridaFen.GuildModule
{
    public class EditGuildRequest : BaseRequest
	{
		/// <summary>
		/// Serialized under permissions even though it is a field; a null map is stored as given,
		/// with no check here.
		/// </summary>
		[JsonProperty("permissions")]
		public Dictionary<string, Permission> Permissions;

        public EditGuildRequest(string introduction,string announcement,long iconId,bool locked,Dictionary<string,Permission> permissions)
        {
            Introduction = introduction;
            Announcement = announcement;
            IconId = iconId;
            Locked = locked;
            Permissions = permissions;
        }

        public override string Path { get { return "/guild/edit"; } }

		[JsonProperty("introduction")]
		public string Introduction { get; set; }

		[JsonProperty("announcement")]
		public string Announcement { get; set; }

		[JsonProperty("iconId")]
		public long IconId { get; set; }

		[JsonProperty("locked")]
		public bool Locked { get; set; }
	}
}
