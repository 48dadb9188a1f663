/*
 * The long-session form of the PvP battle session, built on GamerBattleSessionLong. JSON fills the
 * PvP session from "pvp", the teams from "team" and the match outcome from "endResult". Each comes
 * through a private property typed to the concrete class that converts to and from the public
 * interface-typed member. PropagateDependencies passes the session on to each team after the base
 * class has done its own propagation.
 */
using System.Collections.Generic;

using Newtonsoft.Json;

using BridaFen.Pulse.Domain.Networking.Responses;

using BridaFen.Pulse.Domain.BattleModule;

namespace BridaFen.Pulse.Domain.PvpModule
{
    public class PvpBattleSessionLong : GamerBattleSessionLong, IPvpBattleSession, IPvpBattleSessionLong
    {
        #region Constructor

        public PvpBattleSessionLong ()
        {
        }

        #endregion


        #region IPvpBattleSession

        public IPvpSession    PvpSession { get; set; }

        /// <summary>
        /// Uses an "as" cast, so any IPvpSession that is not a PvpSession reads as null here.
        /// </summary>
        [JsonProperty ("pvp")] protected PvpSession  pvpSession {
            get { return this.PvpSession as PvpSession; }
            set { PvpSession = value; }
        }

        [JsonProperty ("team")] private Dictionary<string, PvpBattleTeam> battlePvpTeams {
            get { return this.BattleTeams.CastToDictionary<string, PvpBattleTeam, string, IGamerBattleTeam> (); }
            set  {  this.BattleTeams = value.CastToDictionary<string, IGamerBattleTeam, string, PvpBattleTeam> (); }
        }

        #endregion


        #region IPvpBattleSessionLong


        public IPvpEndResult PvpEndResult { get; set; }

        /// <summary>
        /// Uses the same "as" cast pattern. PvpEndResult stays null until the JSON supplies
        /// "endResult" or a caller sets it.
        /// </summary>
        [JsonProperty ("endResult")] protected PvpEndResult  pvpEndResult {
            get { return this.PvpEndResult as PvpEndResult; }
            set { PvpEndResult = value; }
        }

        #endregion

        #region IGamerReplayBattleSession overriding

        public override void PropagateDependencies ()
        {
            base.PropagateDependencies ();
            // For each team, CloneDependencies(this) runs before that team's own
            // PropagateDependencies.
            if (battlePvpTeams != null) {
                foreach (PvpBattleTeam battleTeam in battlePvpTeams.Values) {
                    battleTeam.CloneDependencies (this);
                    battleTeam.PropagateDependencies ();
                }
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Throws NullReferenceException if PvpSession is unset.
        /// </summary>
        public IPvpChannel GetEnemyChannel (long gamerId)
        {
            return this.PvpSession.GetEnemyChannel (gamerId);
        }
        #endregion

    }
}
