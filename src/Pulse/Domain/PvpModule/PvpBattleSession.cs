/*
 * A PvP battle session read from JSON, with the PvP session under "pvp" and the teams under
 * "team". Private properties typed to the concrete classes let Newtonsoft.Json fill the public
 * interface-typed members. After loading, PropagateDependencies hands the session on to each PvP
 * team.
 */
using System.Collections.Generic;

using Newtonsoft.Json;

using BridaFen.Pulse.Domain.BattleModule;

namespace BridaFen.Pulse.Domain.PvpModule
{
    public class PvpBattleSession : GamerBattleSession, IPvpBattleSession
    {
        #region Constructor

        public PvpBattleSession ()
        {
        }

        #endregion


        #region IPvpBattleSession

        public IPvpSession    PvpSession { get; set; }

        /// <summary>
        /// Uses an "as" cast, so it reads null when PvpSession holds some other IPvpSession
        /// implementation.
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

        #region IGamerReplayBattleSession overriding

        public override void PropagateDependencies ()
        {
            base.PropagateDependencies ();
            // No teams means nothing to propagate. Each team first clones the session's
            // dependencies and then propagates its own.
            if (battlePvpTeams != null) {
                foreach (PvpBattleTeam battleTeam in battlePvpTeams.Values) {
                    battleTeam.CloneDependencies (this);
                    battleTeam.PropagateDependencies ();
                }
            }
        }

        #endregion

        #region Public methods

        public IPvpChannel GetEnemyChannel (long gamerId)
        {
            // Throws NullReferenceException if PvpSession has not been set.
            return this.PvpSession.GetEnemyChannel (gamerId);
        }
        #endregion
    }
}
