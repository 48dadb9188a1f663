/*
 * Battle session data: id, round, attacker, tutorial flag, string-keyed battle teams and spell
 * points, in the same shapes that IBattleState and IBattleRoundState hold.
 */
using System.Collections.Generic;

namespace BridaFen.Pulse.Domain.BattleModule
{
    public interface IGamerBattleSession
    {
        #region properties
        string Id { get; set; }
        int Round { get; set; }
        string Attacker { get; set; }
        bool Tutorial { get; set; }
        Dictionary<string, IGamerBattleTeam> BattleTeams { get; set; }
        IGamerBattleSkillPoints SpellPoints { get; set; }
        #endregion
    }
}
