/*
 * Guild war state read from JSON, with the guilds stored in an array whose positions are the
 * GuildIndex values for gamer and opponent. The winner comes first from the explicit winner id
 * matched against the guilds, and otherwise from comparing points. The bonus-claim flags are
 * recomputed whenever the guild array or the claim id is set, so they stay consistent whatever
 * order JSON sets those two properties in.
 */
using BridaFen.Pulse.Domain.GuildWarModule.Constants;
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.GuildWarModule.Aggregates
{
	public class GuildWar : IGuildWar
	{
		protected long epBonusClaimedBy;

		[JsonProperty("id")]
		public string Id { get; set; }

		[JsonProperty("state")]
		protected GuildWarDetailState State { get; set; }

		public GuildWarConstants.GuildWarState GuildWarState
		{
			get { return State.GuildWarStateCode; }
		}

		[JsonProperty("winnerId")]
		public long Winner { get; set; }

		public IGuildWarGuild[] GuildWarGuilds { get; private set; }

		[JsonProperty("guilds")]
		protected GuildWarGuild[] GuildWarGuildArray {
			get {
				// JSON reads and writes the concrete array. Code uses the interface view stored in
				// GuildWarGuilds.
				return GuildWarGuilds.CastToArray<GuildWarGuild, IGuildWarGuild>();
			}
			set {
				if (value != null) {
					GuildWarGuilds = value.CastToArray<IGuildWarGuild, GuildWarGuild>();
				} else {
					GuildWarGuilds = null;
				}
				// Covers the case where epBonusClaimedBy arrived first. With no guilds, both flags
				// become false.
				UpdateBonusState();
			}
		}

		[JsonProperty("epBonusClaimedBy")]
		public long EPBonusClaimedBy {
			get {
				return epBonusClaimedBy;
			}
			set {
				epBonusClaimedBy = value;
				// The claim flags are recomputed from the guilds known at this moment. If JSON
				// sets this before "guilds", the guilds setter recomputes them.
				UpdateBonusState();
			}
		}

		private void UpdateBonusState() {
			IGuildWarGuild gamerGuildWarGuild = this.GamerGuildWarGuild;
			IGuildWarGuild opponentGuildWarGuild = this.OpponentGuildWarGuild;

			// Example: guild ids 7 and 9 with the claim id 9 set the gamer flag false and the
			// opponent flag true.
			this.IsBonusClaimedByGamerGuild = (gamerGuildWarGuild != null && gamerGuildWarGuild.Id == this.epBonusClaimedBy);
			this.IsBonusClaimedByOpponentGuild = (opponentGuildWarGuild != null && opponentGuildWarGuild.Id == this.epBonusClaimedBy);
		}


		[JsonProperty("epLoserPoints")]
		public int EPBonusLoserPoints { get; set; }

		public bool IsBonusClaimedByGamerGuild { get; private set; }

		public bool IsBonusClaimedByOpponentGuild { get; private set; }

		public IGuildWarGuild GamerGuildWarGuild {
			get {
				return this.GetGuildWarGuildAtIndex(GuildWarConstants.GuildIndex.GAMER);
			}
		}

		public IGuildWarGuild OpponentGuildWarGuild {
			get {
				return this.GetGuildWarGuildAtIndex(GuildWarConstants.GuildIndex.OPPONENT);
			}
		}

		/// <summary>
		/// Examples: a stored winner decides the result outright. Without one, points 120 against
		/// 95 give GAMER. A tie or a missing guild gives NONE.
		/// </summary>
		public GuildWarConstants.GuildIndex GetWinner {
			get {
				GuildWarConstants.GuildIndex finalWinner = this.FinalWinner;
				if (finalWinner != GuildWarConstants.GuildIndex.NONE) {
					return finalWinner;
				}
				IGuildWarGuild gamerGuildWarGuild = this.GamerGuildWarGuild;
				IGuildWarGuild opponentGuildWarGuild = this.OpponentGuildWarGuild;
				if (gamerGuildWarGuild == null || opponentGuildWarGuild == null || gamerGuildWarGuild.Points == opponentGuildWarGuild.Points) {
					return GuildWarConstants.GuildIndex.NONE;
				}
				if (gamerGuildWarGuild.Points > opponentGuildWarGuild.Points) {
					return GuildWarConstants.GuildIndex.GAMER;
				}
				else {
					return GuildWarConstants.GuildIndex.OPPONENT;
				}
			}
		}

		/// <summary>
		/// Returns the array position of the first guild whose Id equals Winner, cast to
		/// GuildIndex. Winner 9 with guild ids [7, 9] gives (GuildIndex)1.
		/// </summary>
		protected GuildWarConstants.GuildIndex FinalWinner
		{
			get
			{
				if (this.GuildWarGuilds == null) {
					return GuildWarConstants.GuildIndex.NONE;
				}
				for (int i = 0; i < this.GuildWarGuilds.Length; i++) {
					if (this.Winner == this.GuildWarGuilds [i].Id) {
						return (GuildWarConstants.GuildIndex)i;
					}
				}
				return GuildWarConstants.GuildIndex.NONE;
			}
		}

		protected IGuildWarGuild GetGuildWarGuildAtIndex(GuildWarConstants.GuildIndex indexType) {
			int num = (int)indexType;
			// An index past the end returns null instead of throwing.
			if (this.GuildWarGuilds == null || this.GuildWarGuilds.Length <= num) {
				return null;
			}
			return this.GuildWarGuilds [num];
		}	
	}
}
