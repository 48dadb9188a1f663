/*
 * Maps a battle session from the server: its id, the round, the attacking side, the tutorial flag,
 * the teams keyed by string and the skill point counts. PropagateDependencies hands the session's
 * dependencies down to each team.
 */
using System;
using System.Collections.Generic;
using BridaFen.Pulse.Domain.Networking.Responses;
using Newtonsoft.Json;
using BridaFen.Infrastructure.Serialization;

namespace BridaFen.Pulse.Domain.BattleModule
{
    public class GamerBattleSession : DataModelResponse, IGamerBattleSession
    {
        public GamerBattleSession()
        {
        }

        [JsonProperty("_id")]
        public String Id { get; set; }

        [JsonProperty("round")]
        public int Round { get; set; }

        [JsonProperty("attacker")]
        public String Attacker { get; set; }

        [JsonProperty("tutorial")]
        public bool Tutorial { get; set; }

        public Dictionary<String, IGamerBattleTeam> BattleTeams { get; set; }

        /// <summary>
        /// The JSON "team" object passes through this private property and is cast to or from
        /// BattleTeams on each read or write.
        /// </summary>
        [JsonProperty("team")]
        [IsInheritedJsonProperty(false)]
        private Dictionary<String, GamerBattleTeam> battleTeams
        {
            get { return BattleTeams.CastToDictionary<String, GamerBattleTeam, String, IGamerBattleTeam>(); }
            set { BattleTeams = value.CastToDictionary<String, IGamerBattleTeam, String, GamerBattleTeam>(); }
        }

        public IGamerBattleSkillPoints SpellPoints { get; set; }

        [JsonProperty("skillPoints")]
        public GamerBattleSkillPoints spellPoints
        {
            // The as cast yields null when SpellPoints holds some other IGamerBattleSkillPoints
            // implementation.
            get { return SpellPoints as GamerBattleSkillPoints; }
            set { SpellPoints = value; }
        }

        public override void PropagateDependencies()
        {
            if (battleTeams != null)
            {
                foreach (var battleTeam in battleTeams.Values)
                {
                    // Each team takes the session's dependencies first, so it has them before
                    // passing them on to its own children.
                    battleTeam.CloneDependencies(this);
                    battleTeam.PropagateDependencies();
                }
            }
        }
    }
}
