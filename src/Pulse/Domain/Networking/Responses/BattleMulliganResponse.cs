/*
 * Mulligan result response built on GamerBattleSession that adds only the JSON "team" mapping. Its
 * private property converts the concrete GamerBattleTeam dictionary to and from the
 * interface-typed BattleTeams.
 */
using BridaFen.Pulse.Domain.BattleModule;
using BridaFen.Infrastructure;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace BridaFen.Pulse.Domain.Networking.Responses
{
    ///////////////////////////////////////
    // 戦闘開始時のマリガン結果レスポンス
    ///////////////////////////////////////
    public class BattleMulliganResponse : GamerBattleSession
    {
        public BattleMulliganResponse() { }

        [JsonProperty("team")]
        private Dictionary<string, GamerBattleTeam> battleTeams
        {
            get { return this.BattleTeams.CastToDictionary<string, GamerBattleTeam, string, IGamerBattleTeam>(); }
            set { this.BattleTeams = value.CastToDictionary<string, IGamerBattleTeam, string, GamerBattleTeam>(); }
        }
    }
}
