/*
 * Holds the fields for creating a guild and serializes them as JSON alongside the endpoint path;
 * GuildRequestFactory builds it and GuildRepository posts it as the request body.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using BridaFen.GuildModule.Models;

namespace BridaFen.GuildModule
{
    public class CreateGuildRequest : BaseRequest
	{
		/// <summary>
		/// Although this is a public field rather than a property, the attribute still serializes
		/// it under permissions. Each key maps to a Permission with three flags.
		/// </summary>
		[JsonProperty("permissions")]
		public Dictionary<string, Permission> Permissions;

        public CreateGuildRequest(string name,string introduction,string announcement,long iconId,bool locked,Dictionary<string,Permission> permissions)
        {
            Name = name;
            Introduction = introduction;
            Announcement = announcement;
            IconId = iconId;
            Locked = locked;
            Permissions = permissions;
        }

        public override string Path { get { return "/guild/create"; } }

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
	}
}
