/*
 * Guild extended with war points and a member list. Members set from JSON are sorted by points,
 * highest first, while the int constructor's array is kept as given. GetMemberEventPoints finds a
 * member by gamer id and returns -1 when there are no members or no match, skipping null entries.
 */
using System;
using Newtonsoft.Json;
using BridaFen.GuildModule.Models;

namespace BridaFen.Pulse.Domain.GuildWarModule.Aggregates
{
	public class GuildWarGuild : Guild, IGuildWarGuild
	{
		[JsonProperty("points")]
		public int Points { get; set; }

		public IGuildMember[] Members { get; private set; }

		[JsonProperty("members")]
		protected GuildMember[] MemberList { 
			get {
				return this.Members.CastToArray<GuildMember, IGuildMember>();
			}
			set {
				if (value != null) {
					this.Members = value.CastToArray<IGuildMember, GuildMember>();
					Array.Sort<IGuildMember>(this.Members, delegate(IGuildMember x, IGuildMember y) {
						return y.Points.CompareTo(x.Points);
					});
				} else {
					this.Members = null;
				}
			}
		}

		public GuildWarGuild() {
		}

		public GuildWarGuild(IGuildMember[] members) {
			this.Members = members;
		}

		public int GetMemberEventPoints(long memberId) {
			if (this.Members == null) {
				return -1;
			}
			for (int i = 0; i < this.Members.Length; i++) {
				if (this.Members [i] != null && this.Members [i].GamerId == memberId) {
					return this.Members [i].Points;
				}
			}
			return -1;
		}
	}
}
