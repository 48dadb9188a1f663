/*
 * Battle initialization response that reuses the GamerBattleSession model and adds only the JSON
 * "team" mapping. The private battleTeams property converts between the concrete GamerBattleTeam
 * dictionary that the serializer fills and the interface-typed BattleTeams.
 */
using System.Collections.Generic;
using BridaFen.Pulse.Domain.BattleModule;
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.Networking.Responses
{
    //////////////////////////////////////////////////////
    // バトル初期化データレスポンス                      //
    //////////////////////////////////////////////////////
    public class BattleInitResponse : GamerBattleSession
    {
        public BattleInitResponse() { }

        [JsonProperty("team")]
        private Dictionary<string, GamerBattleTeam> battleTeams
        {
            get { return this.BattleTeams.CastToDictionary<string, GamerBattleTeam, string, IGamerBattleTeam>(); }
            set { this.BattleTeams = value.CastToDictionary<string, IGamerBattleTeam, string, GamerBattleTeam>(); }
        }
    }
}
