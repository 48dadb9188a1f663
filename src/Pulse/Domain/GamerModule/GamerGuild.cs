/*
 * Holds one gamer's guild membership as deserialized from JSON and answers permission questions
 * from it. Each permission check reads the guild-privilege master data, finds the entry whose Rank
 * equals this member's rank, and returns false when no entry matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using UnityEngine;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Models.Attribute;
using BridaFen.Pulse.Domain.GamerModule.Constants;

namespace BridaFen.Pulse.Domain.GamerModule 
{ 
	public class GamerGuild : ServerDataModel, IGamerGuild
	{
		public GamerGuild ()
		{
		}
		
		// - Variables

		[JsonProperty("id")]
		public long Id{ get; set; }

		[JsonProperty("name")]
		public string Name{ get; set; }

		[JsonProperty("guildId")]
		public long GuildId{ get; set; }

		[JsonProperty("guildRank")]
		public Const.GuildRank Rank{ get; set; }

		[JsonProperty("state")]
		public Const.GamerGuildState State{ get; set; }

		[JsonProperty("stateChangedAt")]
		public int StateChangedAt{ get; set; }

		[JsonProperty("squad")]
		public List<int> Squad{ get; set; }
		[JsonProperty("lastLogin")]
		public int LastLogin{ get; set; }

		// - Props
		
		public IGuildPrivilege Privilege {
			get {

				// Looked up on every access, so each Can* call repeats the search; the first entry
				// with the same rank wins.
				var p = DataModelService.GetListMasterDataModel<IGuildPrivilege>();
				return p.Find(new Predicate<IGuildPrivilege>(HasSameRank));
			}
		}

		public bool CanProcessRequest {
			get {
				var privilege = Privilege;
				return privilege != null ? privilege.ProcessRequest : false;
			}
		}

		public bool CanEdit {
			get {
				var privilege = Privilege;
				return privilege != null ? privilege.Edit : false;
			}
		}

		public bool CanChangeRank (BridaFen.Pulse.Domain.GamerModule.Constants.Const.GuildRank rank){
				var privilege = Privilege;
				// Compares the target rank, as its integer value, against the list of ranks this
				// member's privilege allows acting on.
				return privilege != null ? privilege.ChangeRank.Contains((int)rank) : false;
		}

		public bool CanKick (BridaFen.Pulse.Domain.GamerModule.Constants.Const.GuildRank rank){
				var privilege = Privilege;
				return privilege != null ? privilege.Kick.Contains((int)rank) : false;
		}

		private bool HasSameRank(IGuildPrivilege p){
			return p.Rank == (int)this.Rank;
		}

	}
}
