/*
 * Read-only view of one action in a battle round: the acting team and attacker, the target, the
 * skill used, whether it failed, and the effects that resulted.
 */
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.BattleModule
{
    public interface IBattleAction
    {
        #region properties
        string Team { get; }
        int Attacker { get; }
        int Target { get; }
        string Action { get; }
        long SkillId { get; }
        bool SkillLevelUp { get; }
        bool HasAttacker { get; }
        bool HasFailed { get; }
        IActiveSkill ActiveSkill { get; }
        IBattleActionEffect[] Effects { get; }
        #endregion
    }
}
